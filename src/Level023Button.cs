using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A tap toggles this button, and every button listed in its own buttons array, between state 0 and
/// 1 with the matching sprite. It then asks the controller whether all buttons are on.
/// </summary>
public class Level023Button : MonoBehaviour, IPointerClickHandler {

	public Sprite activeBtn;
	public Sprite noActiveBtn;
	public Level023Button[] buttons ;
	public Level023BtnController btnController;

    public int BtnState{
        get;
        private set;
    }

	public void OnPointerClick (PointerEventData eventData){
		AudioManager.Instance.PlaySound ("Tap");
		UsedBtn ();
		foreach (var item in buttons) {
			item.UsedBtn ();
		}
		btnController.CheckButtons ();
	}

	/// <summary>
	/// Only states 0 and 1 are ever set here; any other state is left unchanged.
	/// </summary>
	public void UsedBtn () {
		switch (BtnState) {
		case 0:
			GetComponent<SpriteRenderer>().sprite = activeBtn;
			BtnState++;
			break;
		case 1:
			GetComponent<SpriteRenderer>().sprite = noActiveBtn;
			BtnState = 0;
			break;
		default:
			break;
		}
	}
}
