/*
 * Unlocks the door when the selected inventory item is the key. The key pops to scale 150 and back
 * to 100 while it rotates upright and slides next to the door, then it unlocks, is used and
 * completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level038Door : MonoBehaviour, IPointerClickHandler
{
    public Entity keyEntity;
    public LocationController controller;

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        // Any other item, or none, does nothing here.
        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            keyEntity.transform.DOScale(150f, 0.5f).OnComplete(() =>
            {
                keyEntity.transform.DOScale(100f, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0f, 0f, 0f), 0.8f);
            keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.2f, transform.position.y - 0.2f), 0.8f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                controller.CompleteLevel();
                enabled = false;
            });
        }
    }
}
