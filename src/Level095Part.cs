/*
 * A draggable piece that follows the pointer at z -0.06. If it is dropped within 0.1 of its cell,
 * it snaps in, becomes valid, locks itself and asks Level095PartController to recheck the pieces.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level095Part : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public Transform cell;
    public Level095PartController partsController;
    public bool IsValid { get; private set; }
    public TutorialStar star;

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(pos.x, pos.y, -0.06f);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Only a drop this close counts. After a miss, the piece stays where it was dropped, with
        // a tap sound, and it can be dragged again.
        if (Vector2.Distance(transform.position, cell.position) < 0.1f)
        {
            star.Complete();
            AudioManager.Instance.PlaySound("AxeHit");
            transform.position = cell.position;
            IsValid = true;
            GetComponent<Collider2D>().enabled = false;
            partsController.CheckParts();
            // With the collider and this component both off, the placed piece receives no more
            // drags.
            this.enabled = false;
        }
        else
        {
            AudioManager.Instance.PlaySound("Tap");
        }
    }
}
