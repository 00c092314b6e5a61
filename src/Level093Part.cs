/*
 * One sliding block of a puzzle run by Level093PartsController. Pressing records the world pointer
 * position. On release, a swipe longer than 0.2 becomes an angle from 0 to 360, measured
 * counterclockwise from the right. MoveItem then shifts the block 0.4 along its own axis if the
 * block stays inside the board and GetPart finds nothing in the way. After each completed slide,
 * the controller checks for the solved layout.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level093Part : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Horizontal blocks move only left or right; the others move only up or down.
    /// </summary>
    public bool isHorizontal;
    Vector2 prePos;
    /// <summary>
    /// MoveItem tests borderPoints[0] when moving up or left, and borderPoints[1] when moving down
    /// or right.
    /// </summary>
    public Transform[] borderPoints;
    public Level093PartsController partsController;
    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        prePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        star.Complete();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The release point is in world space, as is prePos, the touch point, so the swipe is
        // measured from where the finger went down.
        Vector2 currentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (Vector2.Distance(prePos, currentPos) > 0.2f)
        {
            // Vector2.Angle only gives 0 to 180. Here the cross product's z equals minus the
            // swipe's y, so a downward swipe is mapped to 360 minus the angle. Example: a swipe of
            // (0, -1) gives 90, and z = 1 turns it into 270, the down case.
            float angle = Vector2.Angle(currentPos - prePos, Vector2.right);

            if(Vector3.Cross(currentPos - prePos, Vector2.right).z > 0)
            {
                angle = 360f - angle;
            }
            MoveItem(angle);
        }
    }

    /// <summary>
    /// The sectors are 90 degrees wide, centred on up (90), left (180), down (270) and right
    /// (0/360). A swipe along the wrong axis for this block only plays the sound. The board limits
    /// are world coordinates: up needs the top marker below y 1.9, left needs the left marker above
    /// x -0.1, down needs the bottom marker above y 0.1, and right needs the right marker below x
    /// 0.2.
    /// </summary>
    void MoveItem(float angle)
    {
        AudioManager.Instance.PlaySound("Tap");

        if (angle < 135 && angle >= 45 && !isHorizontal)
        {
            if(borderPoints[0].position.y < 1.9f && partsController.GetPart(borderPoints[0], isHorizontal, this, false)==null)
            {
                // The collider stays off during the 0.3 s slide, so another swipe cannot start
                // from a position that is still changing.
                GetComponent<Collider2D>().enabled = false;

                transform.DOMoveY(transform.position.y + 0.4f, 0.3f).OnComplete(() =>
                {
                    GetComponent<Collider2D>().enabled = true;
                    partsController.CheckParts();
                });
            }
            return;
        }

        if (angle < 225 && angle >= 135 && isHorizontal)
        {
            if (borderPoints[0].position.x > -0.1f && partsController.GetPart(borderPoints[0], isHorizontal, this, true) == null)
            {
                GetComponent<Collider2D>().enabled = false;

                transform.DOMoveX(transform.position.x - 0.4f, 0.3f).OnComplete(() =>
                {
                    GetComponent<Collider2D>().enabled = true;
                    partsController.CheckParts();
                });
            }
            return;
        }

        if (angle < 315 && angle >= 225 && !isHorizontal)
        {
            if (borderPoints[1].position.y > 0.1f && partsController.GetPart(borderPoints[1], isHorizontal, this, true) == null)
            {
                GetComponent<Collider2D>().enabled = false;

                transform.DOMoveY(transform.position.y - 0.4f, 0.3f).OnComplete(() =>
                {
                    GetComponent<Collider2D>().enabled = true;
                    partsController.CheckParts();
                });
            }
            return;
        }

        if (angle < 45 && angle >= 0 || angle >= 315)
        {
            if (isHorizontal)
            {
                if(borderPoints[1].position.x < 0.2f && partsController.GetPart(borderPoints[1], isHorizontal, this, false) == null)
                {
                    GetComponent<Collider2D>().enabled = false;

                    transform.DOMoveX(transform.position.x + 0.4f, 0.3f).OnComplete(() =>
                    {
                        GetComponent<Collider2D>().enabled = true;
                        partsController.CheckParts();
                    });
                }
            }
            return;
        }
    }
}
