/*
 * Shows the star on Awake. On a correct password it fades the target out and completes the star
 * before the base handling runs.
 */
using UnityEngine;
using DG.Tweening;

public class Level052Keyboard : Keyboard {
	public SpriteRenderer target;
	public TutorialStar star;

	void Awake(){
		star.StartShow();
	}

	public override void OnCorrectPassword(){
		target.DOFade(0,0.7f);
		star.Complete();
		base.OnCorrectPassword();
	}
}
