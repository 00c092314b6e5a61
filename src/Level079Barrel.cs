/*
 * Barrel step of a bow puzzle. Stars for the bow, arrow and barrel show at start, and picking up
 * the bow or the arrow completes its star. Clicking the barrel with bowResultEntity selected uses
 * it, fades the bow and arrow in, then shoots the arrow. After that it fades the bow out and
 * reveals the hand, enabling the hand's collider and animator so Level079Hand can take the next
 * taps.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level079Barrel : MonoBehaviour, IPointerClickHandler
{
    public Entity bowResultEntity;
    public Entity bowEntity;
    public Entity arrowEntity;
    public SpriteRenderer bow;
    public SpriteRenderer arrow;
    public SpriteRenderer hand;
    public TutorialStar starBow;
    public TutorialStar starArrow;
    public TutorialStar starBarrel;
    public TutorialStar starHand;

    void Start()
    {
        starArrow.StartShow ();
        starBow.StartShow ();
        starBarrel.StartShow ();

        bowEntity.onPickup += delegate
        {
            starBow.Complete ();
        };

        arrowEntity.onPickup += delegate
        {
            starArrow.Complete ();
        };
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        InventoryCell SelectedCell = InventoryController.Instance.GetSelectedCell ();
        // Only a selected inventory entity equal to bowResultEntity counts; no selection or
        // another item does nothing and keeps the barrel clickable.
        if (SelectedCell != null && SelectedCell.GetEntity ().Equals (bowResultEntity))
        {
            starBarrel.Complete ();
            AudioManager.Instance.PlaySound ("Tap");
            bowResultEntity.Use ();

            bow.DOFade (1f, 0.5f);
            // Tweens are chained: a 0.5 s fade-in, then after a further 0.5 s delay the arrow
            // moves in 0.3 s, with the hit sound at its start.
            arrow.DOFade (1f, 0.5f).OnComplete(delegate
            {
                arrow.transform.DOLocalMove (new Vector3 (0.18f, -0.18f, -0.01f), 0.3f).SetDelay (0.5f).OnStart (delegate
                {
                    AudioManager.Instance.PlaySound ("AxeHit");
                }).SetEase (Ease.OutExpo).OnComplete(delegate
                {
                    bow.DOFade (0f, 1f);
                    hand.DOFade(1f, 0.5f).OnComplete (delegate
                    {
                        starHand.StartShow ();
                        hand.GetComponent <Collider2D>().enabled = true;
                        hand.GetComponent <Animator>().enabled = true;
                    });
                });
            });

            // Runs at once, before the chained tweens finish, so the barrel takes no further
            // clicks while the sequence plays.
            this.GetComponent <Collider2D>().enabled = false;
            this.enabled = false;
        }
    }
}
