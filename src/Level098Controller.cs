/*
 * A lever that can only be dragged upward between two limits; near the top it snaps into place and
 * opens the door. Each drag adds the pointer's world-space vertical change since the drag began to
 * the lever's position at that moment, so the lever follows the pointer without jumping.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level098Controller : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IDragHandler
{
    public float topBounce;
    public float bottomBounce;
    public LocationController controller;
    public Transform door;
    public TutorialStar starController;
    Vector3 initialPosition;
    Vector3 touchPosition;
    Vector3 targetPosition;
    bool complete;
    void Awake()
    {
        targetPosition = new Vector3();
        complete = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            starController.Complete();
            touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
            initialPosition = transform.localPosition;
            AudioManager.Instance.PlaySound("DragWood");
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            // x and z are kept from the start, so the lever moves only vertically.
            targetPosition.Set(
                initialPosition.x,
                initialPosition.y + (Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y),
                initialPosition.z);
            if (targetPosition.y > bottomBounce && targetPosition.y < topBounce)
            {
                // The lever moves only to a target higher than its current spot, so dragging down
                // leaves it in place.
                if (this.transform.localPosition.y < targetPosition.y)
                {
                    this.transform.localPosition = targetPosition;
                    // Example: with topBounce 2 the snap starts at y 1.8; targets of 2 or more
                    // fail the range check, so the last step must land between 1.8 and 2.
                    if (this.transform.localPosition.y >= topBounce - 0.2f)
                    {
                        // The collider is switched off before the snap tween, so further drags
                        // can't move the lever.
                        GetComponent<Collider2D>().enabled = false;
                        enabled = false;
                        transform.DOLocalMoveY(topBounce, 0.5f).OnComplete(delegate {
                            // After a 0.3-second pause the door moves in world space to y 3.5,
                            // then the level is completed.
                            door.DOMoveY(3.5f, 1).SetDelay(0.3f).OnStart(delegate {
                                AudioManager.Instance.PlaySound("OpeningShutters");
                            }).OnComplete(delegate {
                                controller.CompleteLevel();
                            });
                        });
                    }
                }
            }
        }
    }
}
