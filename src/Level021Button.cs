/*
 * A push button that may first need fitting. If isUsed is set, a press with buttonEntity selected
 * uses it, fades in centerButton and clears isUsed. After that, or from the start when isUsed is
 * false, each press greys the button, sets IsPressed and asks the controller to check the buttons.
 * Releasing schedules DeactiveButton for 1 s later, which whitens the button and clears IsPressed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level021Button : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
  public Entity buttonEntity;
  public SpriteRenderer centerButton;
  public bool isUsed;
  public bool IsPressed;
  public Level021ButtonsController btnController;
  public TutorialStar star, starBox;
  private void Start() {
    // A button that must be fitted starts its star only when it is picked up, and that pickup also
    // completes the box star.
    if (!isUsed) {
      star.StartShow();
    } else {
      buttonEntity.onPickup += () => {
        star.StartShow();
        starBox.Complete();
      };
    }
  }
  public void OnPointerDown(PointerEventData eventData) {
    if (isUsed && centerButton != null) {
      InventoryCell cell = InventoryController.Instance.GetSelectedCell();
      if (cell != null && cell.GetEntity().Equals(buttonEntity)) {
        buttonEntity.Use();
        centerButton.DOFade(1, 0.5f);
        isUsed = false;
      }
    } else {
      centerButton.DOColor(Color.gray, 0.3f);
      // Cancelling a pending reset keeps IsPressed true when presses follow each other within one
      // second.
      CancelInvoke("DeactiveButton");
      IsPressed = true;
      btnController.CheckButtons();
      AudioManager.Instance.PlaySound("Tap");
    }
  }
  public void OnPointerUp(PointerEventData eventData) {
    Invoke("DeactiveButton", 1f);
  }
  private void DeactiveButton() {
    if (!isUsed) {
      AudioManager.Instance.PlaySound("Tap");
      centerButton.DOColor(Color.white, 0.3f);
    }
    IsPressed = false;
  }
}
