/*
 * Makes a puzzle part draggable: it follows the pointer while dragged. On release it snaps into a
 * nearby cell through the controller's swap, or returns to its last recorded local position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Level100Part : MonoBehaviour, IEventSystemHandler, IDragHandler, IEndDragHandler
{
    public Level100CellController cellController;

    public Vector3 Position { get; set; }

    private void Start()
    {
        UpdatePosition();
    }

    public void UpdatePosition() 
    {
        Position = transform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Discards the camera-derived z and pins the part at -0.12.
        transform.position = new Vector3(pos.x, pos.y, -0.12f);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");

        for (int i = 0; i < cellController.cells.Length; i++)
        {
            if (cellController.cells[i].currentPart != this)
            {
                // Swaps with the first other cell within 0.3 local units; if the loop reaches the
                // last index without a match, including when the last cell is this part's own, the
                // part snaps back to Position.
                if (Vector2.Distance(transform.localPosition, cellController.cells[i].transform.localPosition) < 0.3f)
                {
                    cellController.Change(cellController.GetCellId(this), cellController.cells[i]);
                    break;
                }
                else if (i == (cellController.cells.Length - 1))
                {
                    transform.localPosition = Position;
                }
            }
            else if (i == (cellController.cells.Length - 1))
            {
                transform.localPosition = Position;
            }
        }
    }
}
