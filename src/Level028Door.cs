/*
 * The lamp effect runs until the key is picked up. The pickup turns the lamp off, clears its
 * shader light and grows the darkness sprite to 4 by 3. Using the key on the door completes the
 * lamp's door star, grows the darkness to 6 and completes the level.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level028Door : MonoBehaviour, IPointerClickHandler {

	public Entity keyEntity;
	public LocationController controller;
	public Level028LampController lamp;
	public SpriteRenderer darkness;

	void Start () {
		keyEntity.onPickup.AddAction (() => {
			lamp.enabled = false;
			lamp.rend.material.SetVector ("_Light", new Vector4 (0, 0, 0, 0));
			lamp.gameObject.SetActive (false);

			darkness.transform.DOScale (new Vector3 (4, 3, 1), 1);
		});
	}

	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		if (cell != null && cell.GetEntity ().Equals(keyEntity)) {
			lamp.starDoor.Complete ();
			AudioManager.Instance.PlaySound ("Unlock");
			keyEntity.Use ();
			darkness.transform.DOScale (6, 1);
			controller.CompleteLevel ();
			this.enabled = false;
		}
	}
}
