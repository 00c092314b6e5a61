/*
 * A rusty lever that must be oiled before it opens the door. With the full oil bottle selected, a
 * tap tips the bottle to 0.7 right and 0.3 above the lever, plays the oil particles and swaps the
 * rusty sprite for the off-lever sprite. A later tap with nothing selected shows the lever on and
 * raises the door to local Y 3.5 over 1 s. It then completes the level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level011Lever : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer rustyLever;
    public SpriteRenderer leverOff;
    public SpriteRenderer leverOn;
    public Entity oilBottleFull;
    public LocationController controller;
    public Transform door;

    public ParticleSystem oilParts;
	 
	 public TutorialStar starLever;
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null)
        {
            if (cell.GetEntity().Equals(oilBottleFull))
            {
                oilBottleFull.transform.DOScale(150, 0.5f).OnComplete(() =>
                {
                    oilBottleFull.transform.DOScale(100, 0.3f);
                });
                oilBottleFull.transform.DORotate(new Vector3(0, 0, 100), 0.8f);
                oilBottleFull.transform.DOMove(new Vector2(transform.position.x + 0.7f, transform.position.y + 0.3f), 0.8f).OnComplete(() =>
                {
                    oilParts.Play();
                    AudioManager.Instance.PlaySound("ScissorsCut");
                    leverOff.GetComponent<SpriteRenderer>().DOFade(1, 0.3f).OnComplete(() =>
                    {
                        oilBottleFull.Use();
                    });
                    // The rusty sprite starts fading 0.15 s after the off-lever sprite begins
                    // fading in, so the two overlap. The bottle is used only when that fade-in has
                    // finished.
                    rustyLever.GetComponent<SpriteRenderer>().DOFade(0, 0.3f).SetDelay(0.15f);
                });
            }
        }
        else
        {
            
            // Alpha exactly 1 means the oiling fade has finished. A tap while some item other than
            // the oil bottle is selected falls into neither branch and does nothing.
            if (leverOff.color.a == 1)
            {
				starLever.Complete();
                GetComponent<Collider2D>().enabled = false;
                AudioManager.Instance.PlaySound("AxeHit");
                leverOff.GetComponent<SpriteRenderer>().DOFade(0, 0.3f);
                leverOn.GetComponent<SpriteRenderer>().DOFade(1, 0.3f).OnComplete(() =>
                {
                    AudioManager.Instance.PlaySound("OpeningShutters");
                    door.DOLocalMoveY(3.5f, 1).OnComplete(() =>
                    {
                        controller.CompleteLevel();
                    });
                });
            }
        }

    }
}
