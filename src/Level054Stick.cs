/*
 * Lets the player drag this stick straight up and, near the top, sends it to the inventory as an
 * entity. OnBeginDrag records the world touch point and the start position. OnDrag adds the
 * finger's vertical offset to the start and keeps x and z.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level054Stick : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public float topBounce;
    public float bottomBounce;

    private Vector3 initialPosition;
    private Vector3 touchPosition;
    private Vector3 targetPosition;

    private bool complete;

    public TutorialStar starStick;

    private void Awake ()
    {
        targetPosition = new Vector3 ();
        complete = false;

        starStick.StartShow();
    }

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            starStick.Complete();
            touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
            initialPosition = transform.position;

            AudioManager.Instance.PlaySound("DragPaper");
        }
    }

    #endregion

    #region IDragHandler implementation

    public void OnDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            targetPosition.Set(initialPosition.x, initialPosition.y + (Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y), initialPosition.z);

            if (targetPosition.y > bottomBounce && targetPosition.y < topBounce)
            {
                // Only upward moves are applied, so dragging down leaves the stick where it is.
                if (transform.position.y < targetPosition.y)
                {
                    transform.position = targetPosition;

                    // Within 0.2 of topBounce the stick snaps to the top, its Entity component is
                    // switched on and this script off, and it goes to the inventory.
                    if (transform.localPosition.y >= topBounce - 0.2f)
                    {
                        GetComponent<Entity>().enabled = true;
                        enabled = false;

                        transform.DOLocalMoveY(topBounce, 0.5f);
                        GetComponent<Entity>().PushToInventory(false);
                    }
                }
            }
        }
    }

    #endregion
}
