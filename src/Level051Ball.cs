/*
 * Tilting the device pushes the ball through its Rigidbody2D. Once the ball passes local y ±0.8
 * while the controller is not busy, it marks the controller busy and asks it to judge the pose.
 * Otherwise it lets the controller clear the busy flag.
 */
using UnityEngine;

public class Level051Ball : MonoBehaviour {
    public Level051ButtonsController btnsController;

    void Update() {
        Vector3 dir = new Vector3(Input.acceleration.x * 1.5f, Input.acceleration.y * 1.5f, 0);
        GetComponent<Rigidbody2D>().AddForce(dir);

        if(!btnsController.isUsed && (transform.localPosition.y >= 0.8 || transform.localPosition.y <= -0.8)) {
            btnsController.isUsed = true;
            btnsController.CheckBalls();
        }else{
			btnsController.CheckBallsPosition();
		}
    }
}
