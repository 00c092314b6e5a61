/*
 * Completes the level once both levers report isCorrect, first turning off their colliders so they
 * can no longer be clicked.
 */
using UnityEngine;
public class Level019LeverController : MonoBehaviour {
  public Level019Lever leftLever, rightLever;
  public LocationController controller;
  public void CheckLevers() {
    if (leftLever.isCorrect && rightLever.isCorrect) {
      leftLever.GetComponent<Collider2D>().enabled = false;
      rightLever.GetComponent<Collider2D>().enabled = false;
      controller.CompleteLevel();
    }
  }
}
