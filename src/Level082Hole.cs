/*
 * Floor hatch broken with the crowbar. Clicking with it selected marks it used and flies it 2
 * above this object while scaling and tilting. Then Hit runs, and each hit drops the bar to 1
 * above, plays a sound and fades closedHole by 0.34. After the third hit the crowbar is used and
 * the level completes. Otherwise the bar lifts again and Hit repeats after a 0.5 s pause.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level082Hole : MonoBehaviour, IPointerClickHandler
{
    public Entity crowbarEntity;
    public SpriteRenderer closedHole;
    public LocationController controller;
    public TutorialStar starFloor;
    public TutorialStar starCrowbar;

    private bool isUsedCrowbar;
    private int hitCount;

    void Start ()
    {
        starFloor.StartShow ();
        starCrowbar.StartShow ();

        crowbarEntity.onPickup += delegate
        {
            starCrowbar.Complete ();
        };
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        InventoryCell SelectedCell = InventoryController.Instance.GetSelectedCell ();
        // isUsedCrowbar blocks any further clicks from starting another hit chain.
        if (!isUsedCrowbar && SelectedCell != null && SelectedCell.GetEntity ().Equals (crowbarEntity))
        {
            starFloor.Complete ();            
            isUsedCrowbar = true;
            crowbarEntity.transform.DOScale (150f, 0.5f).OnComplete (delegate
            {
                crowbarEntity.transform.DOScale (100f, 0.3f);
            });
            crowbarEntity.transform.DORotate (new Vector3 (0f, 0f, 20f), 0.8f);
            crowbarEntity.transform.DOMove (new Vector3(transform.position.x, transform.position.y + 2f, -0.1f), 0.8f).OnComplete (delegate
            {
                Hit ();
            });
        }
    }

    private void Hit ()
    {
        // Caps the recursion: hitCount stops at 3.
        if (hitCount < 3)
        {
            hitCount++;
            crowbarEntity.transform.DOMoveY(transform.position.y + 1f, 0.3f).OnComplete (delegate
            { 
                AudioManager.Instance.PlaySound ("Iron");
                // From full alpha, three steps target 0.66, 0.32 and about -0.02, so the hole is
                // fully faded on the third.
                closedHole.DOFade (closedHole.color.a - 0.34f, 0.3f);
                // hitCount was incremented before the tween, so this is true on the third hit,
                // when the count is 3.
                if (hitCount > 2)
                {
                    crowbarEntity.Use ();
                    controller.CompleteLevel ();
                }
                else
                {
                    crowbarEntity.transform.DOMoveY(transform.position.y + 2f, 0.7f).SetDelay(0.5f).OnComplete (delegate
                    {
                        Hit ();
                    });
                }
            });
        }
    }
}
