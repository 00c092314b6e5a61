/*
 * Trades the selected fish for the key. The cat sprite cross-fades to the cat-with-fish sprite
 * over 0.5 seconds. After that the key's collider is turned on and this object is deactivated.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level030Cat : MonoBehaviour, IPointerClickHandler
{
    public Entity fishEntity;
    public Collider2D key;
    public SpriteRenderer cat;
    public SpriteRenderer catWithFish;

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        // Clicks made with any other item selected, or with nothing selected, are ignored without
        // feedback.
        if (cell != null && cell.GetEntity().Equals(fishEntity))
        {
            fishEntity.Use();
            cat.DOFade(0, 0.5f);
            catWithFish.DOFade(1, 0.5f).OnComplete(() => {
                key.enabled = true;
                gameObject.SetActive(false);
            });
            AudioManager.Instance.PlaySound("Cat");
            // Disabling the behaviour keeps the EventSystem from sending it further clicks while
            // the fade runs.
            enabled = false;
        }
    }
}
