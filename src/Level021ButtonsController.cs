/*
 * Opens the door when both linked buttons report pressed. It completes both stars, plays the
 * shutter sound and slides the door up, and the level completes when the slide ends.
 */
using UnityEngine;
using DG.Tweening;

public class Level021ButtonsController : MonoBehaviour {

	public Level021Button leftBtn;
	public Level021Button rightBtn;
	public LocationController controller;
	public Transform door;

	public void CheckButtons () {

		if (leftBtn.IsPressed && rightBtn.IsPressed) {
			leftBtn.star.Complete ();
			rightBtn.star.Complete ();
			// Turning off both colliders keeps the solved buttons from being tapped again.
			leftBtn.GetComponent<Collider2D> ().enabled = false;
			rightBtn.GetComponent<Collider2D> ().enabled = false;
			AudioManager.Instance.PlaySound ("OpeningShutters");
			door.DOLocalMoveY (3.5f, 1).OnComplete (()=>{
				controller.CompleteLevel ();
			});
		}
	}
}
