/*
 * Door that is pried with the crowbar and then raised with a jack. Stars mark the door, crowbar,
 * jack and jack handle, and each pickup completes its star. The first click with the crowbar plays
 * a prying tween that lifts the door 0.25 locally and uses the crowbar. A later click with the
 * assembled jack reveals the jack sprites and enables the jack handle for Level081JackHand.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level081Door : MonoBehaviour, IPointerClickHandler
{
    public Entity crowbarEntity;
    public Entity jackResult;
    public Entity jackHandle;
    public Entity jack;
    public SpriteRenderer[] jackElements;
    public Collider2D jackHand;
    public TutorialStar starCrowbar;
    public TutorialStar starJackHandle;
    public TutorialStar starJack;
    public TutorialStar starDoor;
    public TutorialStar starJackHand;

    private bool isUsedCrowbar;


    void Start()
    {
        starDoor.StartShow ();
        starCrowbar.StartShow ();
        starJack.StartShow ();
        starJackHandle.StartShow ();

        crowbarEntity.onPickup += delegate
        {
            starCrowbar.Complete ();
        };

        jackHandle.onPickup += delegate
        {
            starJackHandle.Complete ();
        };

        jack.onPickup += delegate
        {
            starJack.Complete ();
        };
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        InventoryCell SelectedCell = InventoryController.Instance.GetSelectedCell ();
        // isUsedCrowbar blocks a second crowbar click while the tween chain is still running.
        if (!isUsedCrowbar && SelectedCell != null && SelectedCell.GetEntity ().Equals (crowbarEntity))
        {
            isUsedCrowbar = true;
            crowbarEntity.transform.DOScale (150f, 0.5f).OnComplete (delegate
            {
                crowbarEntity.transform.DOScale (80f, 0.3f);
            });
            crowbarEntity.transform.DORotate (new Vector3 (0f, 0f, 320f), 0.8f);
            // The bar flies to 0.95 below the door, then rises to 0.65 below it, moving 0.3 while
            // the door rises 0.25.
            crowbarEntity.transform.DOMove (new Vector3 (transform.position.x, transform.position.y - 0.95f, -0.1f), 0.8f).OnComplete (delegate
            {
                AudioManager.Instance.PlaySound ("AxeHit");
                crowbarEntity.transform.DOMoveY (transform.position.y - 0.65f, 0.5f).OnComplete (delegate
                {
                    crowbarEntity.Use ();
                });
                transform.DOLocalMoveY (transform.localPosition.y + 0.25f, 0.5f);

            });

        }
        else if (SelectedCell != null && crowbarEntity == null && SelectedCell.GetEntity ().Equals (jackResult))
        {
            // This branch needs crowbarEntity == null, which with Unity's overloaded equality
            // means the crowbar object is unassigned or destroyed, so the jack works only after
            // the crowbar is gone.
            starJackHand.StartShow ();
            AudioManager.Instance.PlaySound ("Tap");
            jackResult.Use ();
            for (int i = 0; i < jackElements.Length; i++)
            {
                jackElements [i].DOFade (1f, 1f);
            }
            // Enabling the handle's collider lets Level081JackHand get pointer events; disabling
            // this component ends the door's own clicks.
            jackHand.enabled = true;
            this.enabled = false;
        }
    }
}
