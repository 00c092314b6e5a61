/*
 * A disc that is turned by dragging and dropped when the drag ends. Every drag event points the
 * disc at the pointer, using the same angle mapping as the ring dial. Ending the drag slides the
 * disc down to local y -0.4 and fades it out while dropedDisc fades in. It then turns off both the
 * collider and the component, so the drop runs once. Any end of drag triggers it, whatever the
 * angle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level053Disc : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler {

	private float angle;
    
	private Vector3 mousePosition;
	public SpriteRenderer dropedDisc;
    public TutorialStar star6;

    void Start() {
        star6.StartShow();
    }

    public void OnDrag(PointerEventData eventData) {
        mousePosition = Input.mousePosition;
	    mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);
		
        angle = Vector2.Angle (Vector2.right, mousePosition - transform.position);
	    transform.eulerAngles = new Vector3 (0, 0, transform.position.y < mousePosition.y ? angle - 90 : -angle - 90);
    }

    public void OnEndDrag(PointerEventData eventData) {
        star6.Complete();
		// The blow sound waits for the 0.6 s fall. The fades overlap it, starting 0.2 s and 0.3 s
		// in.
		transform.DOLocalMoveY(-0.4f,0.6f).OnComplete(delegate {
            AudioManager.Instance.PlaySound("Blow");
        });
		GetComponent<SpriteRenderer>().DOFade(0,0.5f).SetDelay(0.2f);
		dropedDisc.DOFade(1,0.4f).SetDelay(0.3f);
		GetComponent<Collider2D>().enabled = false;
		enabled = false;
    }

    public void OnBeginDrag(PointerEventData eventData) {
        AudioManager.Instance.PlaySound("DragWood");
    }

    
}
