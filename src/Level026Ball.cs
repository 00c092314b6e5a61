using UnityEngine;
using DG.Tweening;

/// <summary>
/// Rolls the ball by phone tilt. The ball is dimmed to alpha 0.7 off the track and shown at full
/// alpha between local heights 1.52 and 1.73. Above 1.73 with x past 1.55 it finishes: the ball
/// freezes, snaps to the button, and the door rises before the level completes.
/// </summary>
public class Level026Ball : MonoBehaviour {

	public LocationController controller;
	public Transform door;
	public Transform button;
	public TutorialStar starEndHole;

	private void Start () {
		starEndHole.StartShow ();
	}

	void Update () {

		Vector3 accval = new Vector3 (Input.acceleration.x * 1.5f, Input.acceleration.y * 1.5f, 0);
		GetComponent<Rigidbody2D>().AddForce(accval);

		if (transform.localPosition.y < 1.52f || 
			(transform.localPosition.y > 1.73f && transform.localPosition.x < 1.55f)) {
				
					GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.7f);

		} else if (transform.localPosition.y > 1.52f && 
			transform.localPosition.y < 1.73f) {
			GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1f);
		} else if (transform.localPosition.x > 1.55f) {
			GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1f);
			this.enabled = false;
			starEndHole.Complete ();
			GetComponent<Rigidbody2D> ().isKinematic = true;
			AudioManager.Instance.PlaySound ("Beep");
			transform.DOMove (button.position, 0.3f);
			AudioManager.Instance.PlaySound ("OpeningShutters");
			door.DOLocalMoveY (4f, 1).OnComplete (()=>{
				controller.CompleteLevel();
			});
		}
	}
}
