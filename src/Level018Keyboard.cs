/*
 * Runs the base correct-password handling first, then fades out and locks the rings.
 */
using UnityEngine;
public class Level018Keyboard : Keyboard {
  public Level018CircleController circleController;
  public override void OnCorrectPassword() {
    base.OnCorrectPassword();
    circleController.CompleteLevel();
  }
}
