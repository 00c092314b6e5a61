/*
 * Lets the player push the battery upward by dragging it. It only moves up, and only while the
 * target stays strictly between bottomBounce and topBounce. Within 0.2 of topBounce it turns off
 * its collider and this component, slides up to topBounce and enables the reactor's collider so
 * the reactor can be closed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level017Battery : MonoBehaviour, IBeginDragHandler, IDragHandler {
  public float topBounce, bottomBounce;
  private Vector3 initialPosition, touchPosition, targetPosition;
  private bool complete;
  public Collider2D reactor;
  private void Awake() {
    targetPosition = new Vector3();
    complete = false;
  }
  public void OnBeginDrag(PointerEventData eventData) {
    if (!complete) {
      touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
      initialPosition = transform.position;
      AudioManager.Instance.PlaySound("DragWood");
    }
  }
  public void OnDrag(PointerEventData eventData) {
    if (!complete) {
      // Only the vertical pointer movement since the drag began is applied; x and z keep their
      // starting values. Example: the battery starts at y 0 and the pointer moves up 0.5, so the
      // target is y 0.5.
      targetPosition.Set(
initialPosition.x,
initialPosition.y +
(Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y),
initialPosition.z);
      if (targetPosition.y > bottomBounce && targetPosition.y < topBounce) {
        // A target below the current position is ignored, so the battery cannot be pulled back
        // down.
        if (transform.position.y < targetPosition.y) {
          transform.position = targetPosition;
          if (transform.localPosition.y >= topBounce - 0.2f) {
            TutorialController.Instance.Reset();
            GetComponent<Collider2D>().enabled = false;
            enabled = false;
            transform.DOLocalMoveY(topBounce, 0.5f);
            reactor.enabled = true;
          }
        }
      }
    }
  }
}
