/*
 * Drives the gnome puzzle. When buttons 0 and 1 are held at the same time, the buttons lock, an
 * effect plays, and the gnome fades in and becomes clickable. Clicking this object with the hammer
 * selected then swings the hammer, swaps the gnome for pieces and reveals the key. Picking up the
 * key or the hammer completes its star.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level077ButtonsController : MonoBehaviour, IPointerClickHandler {

    public Level077Button[] buttons;
    public SpriteRenderer gnome;
    public SpriteRenderer effect;
    public SpriteRenderer pieces;
    public SpriteRenderer key;
    public Entity hammerEntity;
    public TutorialStar starGnome;
    public TutorialStar starKey;
    public TutorialStar starHammer;
    private void Start()
    {
        key.GetComponent<Entity>().onPickup += () => starKey.Complete();
        starHammer.StartShow();
        hammerEntity.GetComponent<Entity>().onPickup += () => starHammer.Complete();
    }

    public void CheckButtons()
    {
        // Only the first two buttons are tested, but every button in the array is locked: its star
        // completes, its arrow returns to zero, and its collider and component are turned off.
        if (buttons[0].IsPressed && buttons[1].IsPressed)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].star.Complete();
                buttons[i].arrow.transform.DORotate(Vector3.zero, 0.5f);
                buttons[i].GetComponent<Collider2D>().enabled = false;
                buttons[i].enabled = false;
            }
            AudioManager.Instance.PlaySound("Electricity");
            effect.DOFade(1f, 1.5f);
            // The gnome fades in after a 0.5-second delay. When that finishes, the gnome star
            // shows, the effect fades out while the arrows turn back to 120, and the gnome
            // collider is enabled.
            gnome.DOFade(1f, 1f).SetDelay(0.5f).OnComplete(delegate () {
                starGnome.StartShow();
                effect.DOFade(0f, 1f).OnStart(delegate (){
                    for (int i = 0; i < buttons.Length; i++)
                    {
                        buttons[i].arrow.DORotate(new Vector3(0, 0, 120), 0.5f);
                    }
                });
                gnome.GetComponent<Collider2D>().enabled = true;
            });
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(hammerEntity))
        {
            starGnome.Complete();
            starKey.StartShow();
            hammerEntity.transform.DOScale(150, 0.5f).OnComplete(delegate () { hammerEntity.transform.DOScale(100, 0.3f); });
            hammerEntity.transform.DORotate(new Vector3(0, 0, 20), 0.8f);
            hammerEntity.transform.DOMove(new Vector2(transform.position.x - 0.8f, transform.position.y + 0.7f), 0.8f).OnComplete(delegate ()
            {
                // After reaching 0.8 left of and 0.7 above this object, the hammer swings to 340
                // degrees. The key collider is enabled only once the key has fully faded in.
                hammerEntity.transform.DORotate(new Vector3(0, 0, 340), 0.3f).OnComplete(delegate () {
                    gnome.DOFade(0, 0.5f);
                    pieces.DOFade(1, 0.5f);
                    key.DOFade(1, 0.5f).OnComplete(delegate () {
                        key.GetComponent<Collider2D>().enabled = true;
                    });
                    AudioManager.Instance.PlaySound("Glass");
                    hammerEntity.Use();
                    gnome.GetComponent<Collider2D>().enabled = false;
                });
            });
        }
    }
}
