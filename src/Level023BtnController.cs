/*
 * Opens the door when every button's state is non-zero. CheckButtons returns at the first zero and
 * calls CompletePuzzle only when it reaches the last button, so an empty array never completes.
 */
using UnityEngine;
using DG.Tweening;

public class Level023BtnController :MonoBehaviour {
	public Level023Button[] buttons;
	public LocationController controller;
	public Transform door;

	public void CheckButtons () {
		int count = 0;
		foreach (var item in buttons) {
			if (item.BtnState == 0) {
				return;
			}
			if (count == buttons.Length - 1) {
				CompletePuzzle ();
			}
			count++;
		}
	}

	void CompletePuzzle () {
		// The colliders are turned off so the solved buttons can no longer be toggled.
		for (int i=0; i < buttons.Length; i++) {
			buttons[i].GetComponent<Collider2D>().enabled = false;
		}
		AudioManager.Instance.PlaySound ("OpeningShutters");
		door.DOLocalMoveY (3.8f, 1).OnComplete (()=>{

			controller.CompleteLevel();
		});
		this.enabled = false;
	}


}
