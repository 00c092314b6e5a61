/*
 * Vertical door drag, unlocked by the jack through isActive. While active, dragging moves the door
 * by the pointer's vertical travel since the drag began, and only upward. Once its local y comes
 * within 0.2 of topBounce, it disables itself, tweens to topBounce and completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level081RiseUpDoor : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public float topBounce;
    public float bottomBounce;

    private Vector3 initialPosition;
    private Vector3 touchPosition;
    private Vector3 targetPosition;
    private bool complete;
    public LocationController controller;
    public bool isActive;

    public TutorialStar starDoor;

    private void Awake()
    {
        targetPosition = new Vector3();
        complete = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Both drag handlers bail out here, so drags before the jack finishes do nothing.
        if (complete || !isActive)
        {
            return;
        }

        starDoor.Complete ();
        touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
        initialPosition = transform.position;
        AudioManager.Instance.PlaySound ("DragWood");
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (complete || !isActive)
        {
            return;
        }

        // Target y is the start y plus the pointer's world-y change since OnBeginDrag; x and z
        // stay fixed.
        targetPosition.Set(initialPosition.x, initialPosition.y + (Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y), initialPosition.z);
        
        // Here topBounce and bottomBounce bound the world-space target y.
        if (targetPosition.y > bottomBounce && targetPosition.y < topBounce)
        {
            // Only upward moves are applied, so dragging down leaves the door where it is.
            if (transform.position.y < targetPosition.y)
            {
                transform.position = targetPosition;

                // Here topBounce is compared with local y; for example, with topBounce 2 the door
                // finishes on reaching local 1.8.
                if (transform.localPosition.y >= topBounce - 0.2f)
                {
                    this.GetComponent<Collider2D>().enabled = false;
                    this.enabled = false;

                    transform.DOLocalMoveY(topBounce, 0.5f).OnComplete(delegate
                    {                        
                        controller.CompleteLevel();
                    });
                }
            }
        }
    }
}
