/*
 * On the correct password, completes every star, disables the screen button, plays the shutter
 * sound and raises the door to local y 4, completing the level when that tween ends;
 * base.OnCorrectPassword is not called.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level016Keyboard : Keyboard, IPointerClickHandler {
  public Level016Button btnController;
  public Transform door;
  public TutorialStar[] stars;
  private void Awake() {
    for (int i = 0; i < stars.Length; i++) {
      stars[i].StartShow();
    }
  }
  public override void OnCorrectPassword() {
    for (int i = 0; i < stars.Length; i++) {
      stars[i].Complete();
    }
    btnController.GetComponent<Collider2D>().enabled = false;
    AudioManager.Instance.PlaySound("OpeningShutters");
    door.DOLocalMoveY(4, 1f).OnComplete(() => {
      controller.CompleteLevel();
    });
  }
}
