/*
 * Lets the player drag this sprite downward only. Each drag event computes a target height from
 * the pointer's vertical travel since the drag began. The target is applied only if it lies
 * between bottomBounce and topBounce and is lower than the current position. Once the local height
 * comes within 0.2 of bottomBounce, the sprite slides to bottomBounce and fades out.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level071Smail : MonoBehaviour, IBeginDragHandler, IDragHandler {

    public TutorialStar starSmile;
    Vector3 initialPosition;
    Vector3 touchPosition;
    Vector3 targetPosition;

    public float topBounce;
    public float bottomBounce;

    bool complete;

    void Awake() {
        targetPosition = new Vector3();
        complete = false;
        starSmile.StartShow();
    }

    public void OnBeginDrag(PointerEventData eventData) {
        if (!complete) {
            starSmile.Complete();
            // The press point and the start position are both stored so the drag moves by offset
            // rather than snapping to the pointer.
            touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
            initialPosition = this.transform.position;
            AudioManager.Instance.PlaySound("DragPaper");
        }
    }

    public void OnDrag(PointerEventData eventData) {
        if (!complete) {
            // x and z stay at their drag-start values, so only vertical movement follows the
            // pointer.
            targetPosition.Set(initialPosition.x, initialPosition.y + (Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y), initialPosition.z);
            if (targetPosition.y >= bottomBounce && targetPosition.y <= topBounce) {
                // Upward moves are ignored, so the sprite can only go down.
                if (this.transform.position.y > targetPosition.y) {
                    this.transform.position = targetPosition;
                     if (transform.localPosition.y <= bottomBounce + 0.2f) {
                        GetComponent<Collider2D>().enabled = false;
                        // Unity sends pointer events only to enabled behaviours, so these two
                        // lines end further dragging.
                        enabled = false;
                        GetComponent<SpriteRenderer>().DOFade(0f, 0.5f).SetDelay(0.2f);
                        transform.DOMoveY(bottomBounce, 0.8f);
                    }
                }
            }
        }
    }
}
