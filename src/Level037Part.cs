/*
 * Lets the player swipe a block in the sliding puzzle. The world positions at pointer down and up
 * give a direction, and the block steps 0.54 units that way if its orientation allows it, its
 * border point is inside the board and no other part blocks it. Swipes count only while the
 * controller is active.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level037Part : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool isHorizontal;
    private Vector2 prePos;
    public Transform[] borderPoints;
    public Level037PartsController partsController;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (partsController.isActive)
        {
            prePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (partsController.isActive)
        {
            Vector2 curPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Moves under 0.2 world units count as taps and are ignored.
            if (Vector2.Distance(prePos, curPos) > 0.2f)
            {
                float angle = Vector2.Angle(curPos - prePos, Vector2.right);

                // Vector2.Angle is unsigned (0 to 180), and the cross product's z equals minus the
                // swipe's y, so downward swipes map to 360 minus the angle; straight down gives
                // 90, then 270.
                if (Vector3.Cross(curPos - prePos, Vector2.right).z > 0)
                {
                    angle = 360f - angle;
                }
                MoveItem(angle);
            }
        }
    }

    private void MoveItem(float angle)
    {
        // Completing any running tween first makes the next step start from the finished position
        // rather than from a point mid-tween.
        transform.DOKill(true);
        AudioManager.Instance.PlaySound("Tap");
        // Sectors: 45 to 135 is up and 225 to 315 is down for vertical parts; 135 to 225 is left,
        // and below 45 or from 315 is right, for horizontal parts.
        if (angle < 135 && angle >= 45 && !isHorizontal)
        {
            if (borderPoints[0].position.y < 2.35f && partsController.GetPart(borderPoints[0], isHorizontal, this, false) == null)
            {
                transform.DOMoveY(transform.position.y + 0.54f, 0.3f);
            }
        }
        else if (angle < 225 && angle >= 135 && isHorizontal)
        {
            if (borderPoints[0].position.x > -1.35f && partsController.GetPart(borderPoints[0], isHorizontal, this, true) == null)
            {
                transform.DOMoveX(transform.position.x - 0.54f, 0.3f);
            }
        }
        else if (angle < 315 && angle >= 225 && !isHorizontal)
        {
            if (borderPoints[1].position.y > -0.1f && partsController.GetPart(borderPoints[1], isHorizontal, this, true) == null)
            {
                transform.DOMoveY(transform.position.y - 0.54f, 0.3f);
            }
        }
        else if ((angle < 45 && angle >= 0) || angle >= 315)
        {
            if (isHorizontal)
            {
                if (borderPoints[1].position.x < 1f)
                {
                    if (partsController.GetPart(borderPoints[1], isHorizontal, this, false) == null)
                    {
                        transform.DOMoveX(transform.position.x + 0.54f, 0.3f);
                    }
                }
                else
                {
                    // Past the right limit only the object named MainPart may leave; it hides the
                    // field and disables this component.
                    if (gameObject.name.Equals("MainPart"))
                    {
                        if (borderPoints[1].position.x > 1f)
                        {
                            transform.DOLocalMoveX(transform.position.x + 0.54f, 0.3f);
                            partsController.HideField();
                            enabled = false;
                        }
                    }
                }
            }
        }
    }
}
