/*
 * Scans the buttons in array order and, once all of them report a valid color, completes their
 * stars. Half a second later it slides this shutter up, and the level completes when the slide
 * ends.
 */
using UnityEngine;
using DG.Tweening;

public class Level071ButtonsController : MonoBehaviour {

	public Level071Button[] buttons;
	public LocationController controller;

	public void CheckButtons() {
			// Disabling after success turns later clicks into no-ops.
			if (!enabled)
				return;
			for(int i = 0; i < buttons.Length; i++) {
			if (!buttons[i].IsValidColor())
				break;
			// The loop breaks at the first mismatch, so reaching the last index means every button
			// matched. An empty array never succeeds.
			if (i == buttons.Length - 1) {
				for(int k = 0; k < buttons.Length; k++) {
					buttons[k].star.Complete();
				}
				Invoke("OpenDoor", 0.5f);
				enabled = false;
			}
		}
	}

	private void OpenDoor() {
		transform.DOLocalMoveY(3.5f, 1f).OnStart(()=> {
			AudioManager.Instance.PlaySound("OpeningShutters");
		}).OnComplete(()=> {
			controller.CompleteLevel();
		});
	}
}
