/*
 * Drag-to-reveal paper. The sheet follows the pointer vertically and is clamped at topBorder. Once
 * it is dragged more than 0.5 below that border, it slides down, enables the bronze key's collider
 * and stops reacting to drags.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level063SlidePaper : MonoBehaviour, IDragHandler
{
    public float topBorder;
    public Collider2D bronzeKey;
    public TutorialStar starBrKey;

    private void Start()
    {
        starBrKey.StartShow();
        // Picking up the bronze key completes the star that was started just above.
        bronzeKey.GetComponent<Entity>().onPickup += () => starBrKey.Complete();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Reads Input.mousePosition rather than eventData. Only the world y is applied, and x and
        // z are kept.
        var pointerPos = Input.mousePosition;
        pointerPos = Camera.main.ScreenToWorldPoint(pointerPos);
        transform.position = new Vector3(transform.position.x, pointerPos.y, transform.position.z);

        // Example with topBorder 1: a local y of 1.3 is clamped back to 1, and a local y of 0.4
        // (below 0.5) triggers the slide.
        if (transform.localPosition.y > topBorder)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, topBorder, transform.localPosition.z);
        }
        else if (transform.localPosition.y < topBorder - 0.5f)
        {
            PaperMoveDown();
        }
    }

    private void PaperMoveDown()
    {
        bronzeKey.enabled = true;
        AudioManager.Instance.PlaySound("DragPaper");
        // Disabling the collider and this component means further drags do nothing once the slide
        // starts.
        GetComponent<Collider2D>().enabled = false;
        transform.DOLocalMoveY(-0.5f, 1);
        this.enabled = false;
    }
}
