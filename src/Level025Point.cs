using UnityEngine;

/// <summary>
/// Pushes the point by phone tilt each frame. Once it passes local height 1.7, it stops itself and
/// tells the door.
/// </summary>
public class Level025Point : MonoBehaviour {

	public Level025Door doorController;

	void Update () {

		Vector3 accval = new Vector3 (Input.acceleration.x * 1.5f, Input.acceleration.y * 1.5f, 0);
		GetComponent<Rigidbody2D>().AddForce(accval);

		if (transform.localPosition.y > 1.7f) {
			this.enabled = false;
			doorController.HideField();
		}

	}
}
