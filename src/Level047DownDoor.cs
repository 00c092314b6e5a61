/*
 * A door half dragged horizontally that follows the pointer x with a 0.5 offset. It is clamped
 * between border (open end) and centerBorder (closed end) and latches open near border. Released
 * early, it slides back to centerBorder. The phone component reads IsOpen from both halves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level047DownDoor : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public float border;
    public float centerBorder;
    public bool isLeftDoor;
    public bool IsOpen { get; private set; }
    public Level047TillPhone buttonController;
    public TutorialStar star;

    private void Start()
    {
        star.StartShow();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Uses the mouse position, not the event data, converted through the main camera.
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (isLeftDoor)
        {
            if (!IsOpen)
            {
                // The left half sits 0.5 left of the pointer. Its clamps keep x within [border,
                // centerBorder], so border is the smaller value.
                transform.position = new Vector3(mousePos.x - 0.5f, transform.position.y, transform.position.z);

                if (transform.position.x < border)
                {
                    transform.position = new Vector3(border, transform.position.y, transform.position.z);
                }
                else if (transform.position.x > centerBorder)
                {
                    transform.position = new Vector3(centerBorder, transform.position.y, transform.position.z);
                }

                // Compares the world-space border with the local x. Example: border -3 and local x
                // -2.95 gives -0.05 > -0.1, so the door opens. Local x -2.85 gives -0.15, so it
                // stays closed.
                if(border - transform.localPosition.x > -0.1f)
                {
                    IsOpen = true;
                }
            }
        }
        else
        {
            if (!IsOpen)
            {
                // Mirror of the left case: 0.5 right of the pointer, with border as the larger
                // value.
                transform.position = new Vector3(mousePos.x + 0.5f, transform.position.y, transform.position.z);

                if (transform.position.x > border)
                {
                    transform.position = new Vector3(border, transform.position.y, transform.position.z);
                }
                else if (transform.position.x < centerBorder)
                {
                    transform.position = new Vector3(centerBorder, transform.position.y, transform.position.z);
                }

                // Example: border 3 and local x 2.95 gives 0.05 < 0.1, so the door opens.
                if(border - transform.localPosition.x < 0.1f)
                {
                    IsOpen = true;

                }
            }
        }
    }

    /// <summary>
    /// An open door stays put. Once IsOpen is set, dragging no longer moves it.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if(!IsOpen)
            transform.DOMoveX(centerBorder, 0.5f);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Runs on every drag start, not just the first.
        star.Complete();
        AudioManager.Instance.PlaySound("Tap");
    }
}
