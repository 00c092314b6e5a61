/*
 * A three-step tilt combination using two balls. valueState counts the steps entered so far. Step
 * 0 needs both balls at the top, step 1 needs the left ball off the top while the right stays up,
 * and step 2 needs the left ball at the bottom while the right is not. CheckBalls runs once for
 * each time a ball reaches an edge, and any mismatch plays Error and resets valueState to 0.
 * isUsed holds off further checks until CheckBallsPosition sees both balls back near the middle.
 */
using UnityEngine;
using DG.Tweening;

public class Level051ButtonsController : MonoBehaviour {
    public int valueState;

    public Transform leftBall;
	public Transform rightBall;

	public Transform door;

    public bool isUsed;

    public LocationController controller;
    public TutorialStar[] stars;

    void Start() {
        for (int i = 0; i < stars.Length; i++) {
            stars[i].StartShow();
        }
    }

    public void CheckBalls() {
        switch(valueState) {
            case 0:
                // Example for step 0: both balls at 0.8 passes. If the right ball is still at 0.5,
                // the step fails and the sequence restarts.
                if(leftBall.transform.localPosition.y >= 0.75) {
                    if(rightBall.localPosition.y >= 0.75) {
                        AudioManager.Instance.PlaySound("Beep");
                        valueState ++;
                    } else {
                        AudioManager.Instance.PlaySound("Error");
                        valueState = 0;
                    }
                }else {
                    AudioManager.Instance.PlaySound("Error");
                    valueState = 0;
                }
            break;
            case 1:
                // The check is triggered by some ball reaching ±0.8. With the right ball required
                // at 0.75 or above, a left ball at -0.8 passes this step.
                if(leftBall.transform.localPosition.y <0.7f) {
                    if(rightBall.localPosition.y >= 0.75) {
                        AudioManager.Instance.PlaySound("Beep");
                        valueState ++;
                    } else {
                        AudioManager.Instance.PlaySound("Error");
                        valueState = 0;
                    }
                }else {
                    AudioManager.Instance.PlaySound("Error");
                    valueState = 0;
                }
            break;
            case 2:
                // In the last step the right ball only needs to be above -0.7, so it may sit
                // anywhere except at the bottom.
                if(leftBall.transform.localPosition.y <=-0.75) {
                    if(rightBall.localPosition.y >-0.7f) {
                        for (int i = 0; i < stars.Length; i++) {
                            stars[i].Complete();
                        }
                        AudioManager.Instance.PlaySound("Beep");
                        // Making the balls kinematic and disabling their scripts freezes the pose,
                        // and disabling this component ends the puzzle.
                        leftBall.GetComponent<Rigidbody2D>().isKinematic = true;
			            rightBall.GetComponent<Rigidbody2D>().isKinematic = true;
				        // The door waits 0.6 s, plays the shutter sound as it starts, rises to
				        // local y 3.5 over 1 s and only then completes the level.
				        door.DOLocalMoveY(3.5f,1f).SetDelay(0.6f).OnComplete(delegate {
					        controller.CompleteLevel();
				        }).OnStart(delegate {
                            AudioManager.Instance.PlaySound("OpeningShutters");
                        });
                        leftBall.GetComponent<Level051Ball>().enabled = false;
                        rightBall.GetComponent<Level051Ball>().enabled = false;
                        enabled = false;
                    }else {
                        AudioManager.Instance.PlaySound("Error");
                        valueState = 0;
                    }
                }else {
                    AudioManager.Instance.PlaySound("Error");
                    valueState = 0;
                }
            break;
        }
	}

    /// <summary>
    /// The nested checks amount to both balls lying strictly inside -0.65 to 0.65. The gap up to
    /// the 0.8 trigger means a ball resting near an edge cannot fire twice.
    /// </summary>
    public void CheckBallsPosition() {
        if(leftBall.transform.localPosition.y < 0.65f) {
            if(rightBall.transform.localPosition.y < 0.65f) {
                if(leftBall.transform.localPosition.y > -0.65f) {
                    if(rightBall.transform.localPosition.y > -0.65f) {
                        isUsed = false;
                    }
                }
            }
        }
    }
}
