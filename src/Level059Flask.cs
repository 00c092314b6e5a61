/*
 * Draggable source flask. Dropping it within 0.5 world units of the empty flask calls AddedWater,
 * passing the GameObject's name as the colour key and its value string. count limits how many
 * pours this flask gives, and Reset restores the count saved in Start and re-enables the collider.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level059Flask : MonoBehaviour, IDragHandler, IPointerDownHandler, IEndDragHandler {	
	public Transform emptyFlask;
	public int count;
	public string value;
	public TutorialStar star;

	private int constCount;
	private Vector3 startPos;
	void Start ()
	{	
		constCount = count;
		startPos = this.transform.position;
		star.StartShow();
	}

	public void OnDrag(PointerEventData eventData)
	{	
		
		var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(pos.x, pos.y, -0.1f);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		CheckDistanceForEmptyFlask();
		AudioManager.Instance.PlaySound("Tap");
	}

	private void CheckDistanceForEmptyFlask(){
		if (Vector2.Distance(transform.position, emptyFlask.position) < 0.5f){
			// On the last pour the collider is disabled but count stays at 1, so Reset restores
			// from constCount rather than from count.
			if(count-1 == 0){
				GetComponent<Collider2D>().enabled = false;
			}
			else{
				count--;
			}

			transform.DOMove(startPos, 0.5f);
			emptyFlask.GetComponent<Level059EmptyFlask>().AddedWater(gameObject.name, value);
		}	
		transform.DOMove(startPos, 0.5f);
	}

	public void Reset(){
		GetComponent<Collider2D>().enabled = true;
		count = constCount;
	}

	public void OnPointerDown(PointerEventData eventData){
		star.Complete();
		AudioManager.Instance.PlaySound("Tap");
	}
}
