/*
 * Clicking the door with the key entity selected scales, rotates and moves the key beside the
 * door, then plays the unlock sound, uses the key and completes the level; the collider goes off
 * first so a second click cannot restart the sequence.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level015Door : MonoBehaviour, IPointerClickHandler {
  public Entity keyEntity;
  public LocationController controller;
  public void OnPointerClick(PointerEventData eventData) {
    InventoryCell cell = InventoryController.Instance.GetSelectedCell();
    if (cell != null && cell.GetEntity().Equals(keyEntity)) {
      GetComponent<Collider2D>().enabled = false;
      keyEntity.transform.DOScale(150, 0.5f).OnComplete(() => {
        keyEntity.transform.DOScale(100, 0.3f);
      });
      keyEntity.transform.DORotate(new Vector3(0, 0, -60), 0.8f);
      keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.2f, transform.position.y), 0.8f).OnComplete(() => {
        AudioManager.Instance.PlaySound("Unlock");
        keyEntity.Use();
        controller.CompleteLevel();
        enabled = false;
      });
    }
  }
}
