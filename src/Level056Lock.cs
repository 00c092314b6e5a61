/*
 * A drag-up latch that opens the box. OnBeginDrag keeps the world touch point and the start
 * position. OnDrag raises the latch by the finger's vertical offset, never lowers it, and moves it
 * only while the target stays strictly between bottomBounce and topBounce. When the last tween
 * ends, it sets complete, fades out and calls box.OpenBox.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Plugins;

public class Level056Lock : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public float topBounce;
    public float bottomBounce;

    private Vector3 initialPosition;
    private Vector3 touchPosition;
    private Vector3 targetPosition;

    /// <summary>
    /// This flag is public and set only when the final tween ends. Both drag handlers do nothing
    /// once it is true.
    /// </summary>
    public bool complete;

    public Level056Box box;

    public TutorialStar starLock;

    private void Awake ()
    {
        targetPosition = new Vector3 ();
        complete = false;

        starLock.StartShow();
    }

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            starLock.Complete();
            touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
            initialPosition = transform.position;

            AudioManager.Instance.PlaySound("DragWood");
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
                if (transform.position.y < targetPosition.y)
                {
                    transform.position = targetPosition;

                    // Within 0.3 of topBounce the drag stops and the latch tweens the rest of the
                    // way to the top.
                    if (transform.localPosition.y >= topBounce - 0.3f)
                    {
                        transform.DOLocalMoveY(topBounce, 0.5f).OnComplete (() => 
                        {
                            complete = true;
                            GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
                            box.OpenBox();
                        });

                        // The collider and this component are switched off at once, without
                        // waiting for the tween, so further drags do not start another tween.
                        GetComponent<Collider2D>().enabled = false;
                        enabled = false;
                    }
                }
            }
        }
    }

    #endregion
}
