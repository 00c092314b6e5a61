/*
 * Accepts the finished item from the inventory: clicking this object with it selected completes
 * the star, consumes the item and fades this sprite in over one second.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level075Tip : MonoBehaviour, IPointerClickHandler
{

    public Entity loupEntity;
    public TutorialStar starTip;

    private void Start()
    {
        starTip.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(loupEntity))
        {
            starTip.Complete();
            loupEntity.Use();
            AudioManager.Instance.PlaySound("Tap");
            GetComponent<SpriteRenderer>().DOFade(1f, 1f);
            // The collider and component are switched off so the item is taken only once.
            GetComponent<Collider2D>().enabled = false;
            this.enabled = false;
        }
    }
}
