/*
 * Unlocks the door when it is clicked while the selected inventory cell holds the key. The key
 * swells to scale 150 and then settles at 100, turns to -70° and moves to 0.8 right of and 0.6
 * below the door over 0.8 s. It then plays the unlock sound and is used, and the level completes
 * 0.3 s later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level042Door : MonoBehaviour,IPointerClickHandler {

    public Entity keyEntity;
    public LocationController controller;

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        // Checking for null first means a click with nothing selected does nothing.
        if (cell != null && cell.GetEntity().Equals(keyEntity)) {
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(() => {
                keyEntity.transform.DOScale(100, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0, 0, -70), 0.8f);
            keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.8f, transform.position.y - 0.6f), 0.8f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                Invoke("OpenThisDoor", 0.3f);
            });
        }
    }

    private void OpenThisDoor()
    {
        controller.CompleteLevel();
    }
}
