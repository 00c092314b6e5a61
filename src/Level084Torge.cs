/*
 * Vertical drag handle that can only be pulled downward between bottomBounce and topBounce; near
 * the bottom it locks, snaps to bottomBounce, hides the frame and completes the level. OnBeginDrag
 * stores the pointer's world position and the handle's local position, which OnDrag uses as the
 * baseline.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level084Torge : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public float topBounce;
    public float bottomBounce;
    public Level084Frame frame;
    public LocationController controller;
    public TutorialStar starTongeDoor;

    private Vector3 initialPosition;
    private Vector3 touchPosition;
    private Vector3 targetPosition;
    private bool complete;

    private void Awake()
    {
        targetPosition = new Vector3();
        complete = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            starTongeDoor.Complete();
            touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
            initialPosition = transform.localPosition;
            AudioManager.Instance.PlaySound("DragPaper");
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            // Only y changes: start y plus the pointer's vertical world offset, e.g. start 2 with
            // the pointer 0.5 lower gives 1.5.
            targetPosition.Set(initialPosition.x, initialPosition.y + (Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y), initialPosition.z);

            if (targetPosition.y > bottomBounce && targetPosition.y < topBounce)
            {
                // Moves only when the target is lower than the current position, so dragging back
                // up does nothing.
                if (transform.localPosition.y > targetPosition.y)
                {
                    transform.localPosition = targetPosition;
                    // Within 0.1 of bottomBounce the collider is turned off so no further drags
                    // arrive, and the tween covers the last stretch.
                    if (transform.localPosition.y <= bottomBounce + 0.1f)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        this.enabled = false;
                        transform.DOLocalMoveY(bottomBounce, 0.5f).OnComplete(() => {
                            frame.HidePige();
                            controller.CompleteLevel();
                        });
                    }
                }
            }
        }
    }
}
