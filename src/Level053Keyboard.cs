/*
 * Shows the star on Awake. On a correct password it completes the star and raises the door to
 * local y 3.7. The inherited controller completes the level only when the door's move finishes;
 * base.OnCorrectPassword is not called.
 */
using UnityEngine;
using DG.Tweening;

public class Level053Keyboard : Keyboard {
	public Transform door;
	public TutorialStar starKeyboard;

	void Awake () {
		starKeyboard.StartShow();
	}
	
	public override void OnCorrectPassword () {
		starKeyboard.Complete();
        AudioManager.Instance.PlaySound("OpeningShutters");
		door.DOLocalMoveY(3.7f,1f).OnComplete(delegate {
			controller.CompleteLevel();
		});
		enabled = false;
	}
}
