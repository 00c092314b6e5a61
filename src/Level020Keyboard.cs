/*
 * On the correct password, completes the star, disables the button collider and fades out
 * hideElements. It then removes the putty knife, using it if it sits in an inventory cell and
 * deactivating it where it lies otherwise, and completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level020Keyboard : Keyboard, IPointerClickHandler {
  public SpriteRenderer[] hideElements;
  public Collider2D btnController;
  public Entity puttyKnife;
  public TutorialStar starKeyboard;
  private void Awake() {
    starKeyboard.StartShow();
  }
  public override void OnCorrectPassword() {
    starKeyboard.Complete();
    btnController.enabled = false;
    for (int i = 0; i < hideElements.Length; i++) {
      hideElements[i].DOFade(0, 0.3f);
    }
    if (puttyKnife.GetCell() != null) {
      puttyKnife.Use();
    } else {
      puttyKnife.gameObject.SetActive(false);
    }
    controller.CompleteLevel();
  }
}
