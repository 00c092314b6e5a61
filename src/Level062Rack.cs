/*
 * Knocks the clothes off the rack on click. The rack clothes slide down, and the floor clothes
 * start fading in after 0.3 s. When that fade starts, the rack's Entity is enabled and this
 * component switches off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level062Rack : MonoBehaviour, IPointerClickHandler {

	public SpriteRenderer clothesOnFloor;
	public SpriteRenderer clothesOnRack;

	public void OnPointerClick(PointerEventData eventData)
	{	
		clothesOnRack.transform.DOLocalMoveY(-1, 0.4f);
		clothesOnFloor.DOFade(1, 0.4f).SetDelay(0.3f).OnStart(delegate {
			AudioManager.Instance.PlaySound("Blow");
			clothesOnRack.DOFade(0, 0.4f);
			GetComponent<Entity>().enabled = true;
			enabled = false;
		});
	}
}
