/*
 * Unscrews a bolt by circular dragging while the right tool is selected in the inventory. Each
 * drag event points the bolt at the pointer. Events that move the pointer counterclockwise around
 * the bolt use up a 1.5-second budget of frame time. Once the budget runs out, the bolt fades,
 * uses the tool, disables its collider and asks the bolts controller whether all bolts are done.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level098Bolt : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IDragHandler
{
    public Entity tool;
    public Level098BoltsController boltsController;
    public TutorialStar star;
    float angle;
    float preAngle;
    Vector3 mousePosition;
    bool isValidTool;
    float timeToComplete = 1.5f;

    void Start()
    {
        star.StartShow();
    }

    /// <summary>
    /// Gets a value indicating whether this instance is complete.
    /// </summary>
    /// <value><c>true</c> if this instance is complete; otherwise, <c>false</c>.</value>
    public bool IsComplete { get; private set; }

    public void OnBeginDrag(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        // The tool is checked once per drag; selecting it mid-drag has no effect until the next
        // drag begins.
        if (cell != null && cell.GetEntity().Equals(tool))
        {
            star.Complete();
            isValidTool = true;
            AudioManager.Instance.PlaySound("Bolt");
        }
        else
        {
            isValidTool = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isValidTool)
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            // Vector2.Angle is unsigned, from 0 to 180, so whether the pointer is above or below
            // the bolt decides the direction below.
            angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);

            if (transform.position.y < mousePosition.y) // Bolt up
            {
                transform.eulerAngles = new Vector3(0, 0, angle - 240);
                // Above the bolt, a growing angle means the pointer is moving right to left over
                // the top, which is counterclockwise.
                if (angle > preAngle)
                {
                    Rotate();
                }
            }
            else // Bolt down
            {
                transform.eulerAngles = new Vector3(0, 0, -angle - 240);
                // Below the bolt, a shrinking angle is the same counterclockwise motion carried on
                // underneath.
                if (angle < preAngle)
                {
                    Rotate();
                }
            }
            preAngle = angle;
        }
    }

    void Rotate()
    {
        if (timeToComplete > 0) // For smooth complete
        {
            // Example: at 60 frames a second each counted event takes off about 0.017, so around
            // 90 such events finish the bolt.
            timeToComplete -= Time.deltaTime;
        }
        else if (!IsComplete)
        {
            // IsComplete keeps later drag events from repeating the fade, the tool use and the
            // check.
            IsComplete = true;
            GetComponent<SpriteRenderer>().DOFade(0, 0.5f).OnComplete(delegate
            {
                boltsController.CheckBolts();
            });
            tool.Use();
            GetComponent<Collider2D>().enabled = false;
        }
    }
}
