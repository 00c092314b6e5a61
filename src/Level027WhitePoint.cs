/*
 * A tilt maze in which the point must reach the green point without touching a red one. Movement
 * starts one second after Start. Coming within 0.2 of any red point freezes the point, puts it
 * back at its start and restarts it a second later. Coming within 0.1 of green stops the script
 * and raises the door before the level completes.
 */
using UnityEngine;
using DG.Tweening;

public class Level027WhitePoint : MonoBehaviour {
	
	public Transform[] redPoints;
	public Transform greenPoint;
	public Transform door;
	public LocationController controller;

	private Vector3 startPos;

	private bool isActive;

	void Start () {
		startPos = transform.position;
		Invoke ("StartMovePoint", 1);
	}


	void Update () {

		if (isActive) {
			Vector3 dir = new Vector3 (Input.acceleration.x * 1.5f, Input.acceleration.y * 1.5f, 0);
			GetComponent<Rigidbody2D> ().AddForce (dir);

			for (int i = 0; i < redPoints.Length; i++) {
				if (Vector2.Distance (redPoints [i].position, transform.position) < 0.2f) {
					isActive = false;
					GetComponent<Rigidbody2D> ().isKinematic = true;
					AudioManager.Instance.PlaySound ("Error");
					transform.position = startPos;
					Invoke ("StartMovePoint", 1);
					// The break stops after the first red hit, so the restart is scheduled only
					// once.
					break;
				}
			}

			if (Vector2.Distance (greenPoint.position, transform.position) < 0.1f) {
				GetComponent<Rigidbody2D> ().isKinematic = true;
				this.enabled = false;
				AudioManager.Instance.PlaySound ("Accept");
				AudioManager.Instance.PlaySound ("OpeningShutters");
				door.DOLocalMoveY (3.9f, 1).OnComplete (()=>{
					controller.CompleteLevel();
				});

			}
		}
	}


	void StartMovePoint () {
		isActive = true;
		GetComponent<Rigidbody2D> ().isKinematic = false;
	}

}
