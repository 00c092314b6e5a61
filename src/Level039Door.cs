/*
 * Opens the door with the key: the key pops in scale, turns to 240 degrees and slides beside the
 * door, then unlocks and is used, and 0.3 seconds later the level completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level039Door : MonoBehaviour, IPointerClickHandler
{
    public LocationController controller;
    public Entity keyEntity;

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            keyEntity.transform.DOScale(150f, 0.5f).OnComplete(() =>
            {
                keyEntity.transform.DOScale(100f, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0f, 0f, 240f), 0.8f);
            keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.1f, transform.position.y - 0.4f), 0.8f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                // Invoke finds the method by its name string, so renaming OpenThisDoor without
                // updating this call stops the level from completing.
                Invoke("OpenThisDoor", 0.3f);
            });
        }
    }

    private void OpenThisDoor()
    {
        controller.CompleteLevel();
    }
}
