/*
 * Resets the crocodile after the head shake: it plays Default, reactivates the key and enables the
 * stairMetal collider.
 */
using UnityEngine;
using DG.Tweening;

public class Level060CrocoAnimator : MonoBehaviour {
	public Animator crocoAnimator;
	public SpriteRenderer key;
	public Collider2D stairMetal;
	public void OnCompleteAnimation(){
		crocoAnimator.Play("Default");
		key.gameObject.SetActive(true);
		stairMetal.enabled = true;
	}

}
