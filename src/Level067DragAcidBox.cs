/*
 * Draggable acid box. It follows the pointer while dragged and, on release, always slides back to
 * its resting spot. If it was released above local height 1.5, the slide-back swaps in the opened
 * box, enables that box's collider, starts the acid star and disables this behaviour.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level067DragAcidBox : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public SpriteRenderer openedAcidBox;
    public TutorialStar starAcid;

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 acidBoxPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A fixed z of −0.1 keeps the box at the same depth while dragging, whatever the camera's
        // z is.
        transform.position = new Vector3(acidBoxPos.x, acidBoxPos.y, -0.1f);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The height is read before the slide-back, so the test uses the release point rather than
        // the resting y of −0.7.
        var height = transform.localPosition.y;
        transform.DOLocalMove(new Vector3(1.2f, -0.7f, -0.01f), 0.5f).OnComplete(
            () =>
            {
                AudioManager.Instance.PlaySound("Blow");

                if (height > 1.5f)
                {
                    starAcid.StartShow();
                    openedAcidBox.DOFade(1, 0.3f);
                    GetComponent<SpriteRenderer>().DOFade(0, 0.3f);
                    openedAcidBox.GetComponent<Collider2D>().enabled = true;
                    this.enabled = false;
                }

            });
    }
}
