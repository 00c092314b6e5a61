/*
 * Each click moves the button through four tints, advancing color 0→1→2→3→0, and then asks the
 * shared controller to recheck every button. IsValidColor reports whether the current step equals
 * validColor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level071Button : MonoBehaviour, IPointerClickHandler {

	public int color = 0;
	public int validColor;
	public Level071ButtonsController btnController;
	public TutorialStar star;
	SpriteRenderer sprite;

	void Start() {
		star.StartShow();
		sprite = GetComponent<SpriteRenderer>();
	}

	public void OnPointerClick(PointerEventData eventData) {
		// The stored index runs one step ahead of the tint on screen. From 0 the first tint is
		// painted and color becomes 1, so validColor must hold the index that follows the wanted
		// tint.
		switch (color)
		{
			case 0:
				sprite.color = new Color32(246, 60, 60, 255);
				color += 1;
				break;
			case 1:
				sprite.color = new Color32(125, 65, 152, 255);
				color += 1;
				break;
			case 2:
				sprite.color = new Color32(98, 152, 213, 255);
				color += 1;
				break;
			case 3:
				sprite.color = new Color32(108, 213, 98, 255);
				color = 0;
				break;
		}
		btnController.CheckButtons();
	}

	public bool IsValidColor() {
		if (color.Equals(validColor)) {
			return true;
		}
		return false;
	}
}
