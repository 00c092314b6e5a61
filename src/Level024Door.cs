/*
 * Using the key on the door moves the key onto the lock with a pulse and a tilt. It then plays the
 * unlock sound, uses up the key and completes the level 0.3 seconds later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level024Door : MonoBehaviour, IPointerClickHandler {

	public LocationController controller;
	public Entity keyEntity;

	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		if (cell != null && cell.GetEntity ().Equals(keyEntity)) {


			keyEntity.transform.DOScale (150, 0.5f).OnComplete (()=>{

				keyEntity.transform.DOScale (100, 0.3f);
			});
			keyEntity.transform.DORotate (new Vector3 (0, 0, -40), 0.8f);
			keyEntity.transform.DOMove ((Vector2)transform.position + new Vector2 (1, -0.4f), 0.8f).OnComplete (() => {
				AudioManager.Instance.PlaySound ("Unlock");
				keyEntity.Use ();

				// Invoke finds the method by its name string, so OpenThisDoor must keep this exact
				// name.
				Invoke ("OpenThisDoor", 0.3f);
			});


		}
	}

	void OpenThisDoor () {
		controller.CompleteLevel ();
	}
}
