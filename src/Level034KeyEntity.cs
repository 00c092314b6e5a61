/*
 * Cleans dirt off a hidden key in two steps. The bucket fades the dirt to half alpha. The rag then
 * clears it and puts this object's own key Entity into the inventory.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level034KeyEntity : MonoBehaviour, IPointerClickHandler
{
    public Entity bucket;
    public Entity rub;
    public SpriteRenderer shit;

    public TutorialStar starBuck;
    public TutorialStar starRag;
    public TutorialStar starKey;

    private void Start()
    {
        starBuck.StartShow();
        starRag.StartShow();
        // The key star shows from the start alongside the bucket and rag stars, and is completed
        // only when the key is taken.
        starKey.StartShow();

        bucket.onPickup += () =>
        {
            starBuck.Complete();
        };
        rub.onPickup += () =>
        {
            starRag.Complete();
        };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(bucket))
        {
            bucket.Use();
            AudioManager.Instance.PlaySound("Water2");
            shit.DOFade(0.5f, 0.3f);
        }
        else if (cell != null && bucket == null && cell.GetEntity().Equals(rub))
        {
            rub.Use();
            AudioManager.Instance.PlaySound("Leaves");
            shit.DOFade(0, 0.3f).SetDelay(0.2f).OnComplete(() => {
                // The Entity on this object is enabled only now, after the dirt has fully faded.
                GetComponent<Entity>().enabled = true;
                GetComponent<Entity>().PushToInventory(false);
                starKey.Complete();
            });
        }
        else
        {
            AudioManager.Instance.PlaySound("Error");
        }
    }
}
