/*
 * Plays the frog sound and flashes the sign sprite: it fades in over 0.5 s, then fades out after a
 * 2 s delay.
 */
using UnityEngine;
using DG.Tweening;

public class Level059Sign : MonoBehaviour {

	void Start () {
		ShowSign();
	}
	
	public void ShowSign(){
		AudioManager.Instance.PlaySound("Frog");
		GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
		GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetDelay(2f);
	}
}
