/*
 * A door that takes three pistol shots and then the clout. Each shot with the pistol selected
 * reveals the next bullet hole and shakes the view, and the third shot uses up the pistol. Once
 * count is 3, using the clout hides the holes, shows the broken sprite and completes the level.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level022Door : MonoBehaviour, IPointerClickHandler {
	public SpriteRenderer[] holes;
	private int count;
	public Sprite brokenDoor;
	public LocationController controller;
	public Entity pistolEntity;
	public Entity cloutEntity;
	public TutorialStar starClout;
	public TutorialStar starDoor;

	void Start(){
		
		starDoor.StartShow ();
		starClout.StartShow ();

		cloutEntity.onPickup += () => {
			starClout.Complete();
		};
	}

	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		if (cell != null && cell.GetEntity ().Equals(pistolEntity)) {
			AudioManager.Instance.PlaySound ("ColtShoot");
			holes [count].DOFade (1, 0.3f);
			if (count < 2) {
				count++;
			} else if (count == 2) {
				count++;
				pistolEntity.Use ();
			}
			GameManager.Instance.currentLocationController.Shake (0.5f, 0.1f);
		} else if (count == 3 && cell != null && cell.GetEntity ().Equals(cloutEntity)) {
			cloutEntity.Use ();
			starDoor.Complete ();
			for (int i = 0; i < holes.Length; i++) {
				holes [i].DOFade (0, 0.2f);
			}
			AudioManager.Instance.PlaySound ("Glass");
			GetComponent<SpriteRenderer> ().sprite = brokenDoor;
			controller.CompleteLevel ();
		} else if (cell != null && !cell.GetEntity ().Equals(pistolEntity)) {
			AudioManager.Instance.PlaySound ("Error");
		}
	}

}
