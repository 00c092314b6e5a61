/*
 * A cover that slides vertically by drag. Each drag event moves it by the pointer's world-y change
 * since the drag began, keeping the starting x and z. A move is applied only when the new y lies
 * strictly between bottomBounce and topBounce, so out-of-range drags leave the cover where it is.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level053Cover : MonoBehaviour, IBeginDragHandler, IDragHandler {
	public float topBounce;
	public float bottomBounce;

	private Vector3 initialPosition;
	private Vector3 touchPosition;
	private Vector3 targetPosition;
	private bool complete;
	public TutorialStar starSlider;

	void Awake () {
		targetPosition = new Vector3 (0, 0, 0);
		complete = false;
		starSlider.StartShow();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (!complete) {
			starSlider.Complete();
            touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
			initialPosition = transform.position;
            AudioManager.Instance.PlaySound("DragWood");
        }
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (!complete) {
			// Example: the cover starts at y 1, the drag began at world y 2 and the pointer is now
			// at 2.5, so the target is y 1.5.
			targetPosition.Set(initialPosition.x, initialPosition.y + 
				(Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y), initialPosition.z);

			if (targetPosition.y > bottomBounce && targetPosition.y < topBounce) {
				transform.position = targetPosition;

				// Snaps up once within 0.2 of the top. This compares the local position with a
				// bound that the check above compares against world y.
				if (transform.localPosition.y >= (topBounce - 0.2f)) {
					enabled = false;
					transform.DOLocalMoveY(topBounce, 0.5f);
				}
			}
		}
	}

}
