/*
 * A lever that, while it is down, lets device tilt slide its desk sideways and springs back up
 * when the desk reaches the end. A click toggles between up and down. While the down sprite shows,
 * Update adds acceleration.x / 50 per frame, so a tilt of 0.5 moves the desk 0.01. The desk stays
 * between -0.8 and 0 for the desk named "LeftDesk", or between 0 and 0.8 for the other desk.
 * Raising the lever with the desk beyond ±0.7 marks it correct and asks the controller to check
 * both levers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level019Lever : MonoBehaviour, IPointerClickHandler {
  public Sprite upLeverSprite, downLeverSprite;
  public Transform desk;
  public int LeverState { get; private set; }
  public bool isCorrect;
  public Level019LeverController leverController;
  public TutorialStar star;
  private void Start() {
    star.StartShow();
  }
  public void OnPointerClick(PointerEventData eventData) {
    star.Complete();
    SwitchLeverState();
  }
  private void SwitchLeverState() {
    AudioManager.Instance.PlaySound("Tap");
    switch (LeverState) {
      case 0:
        GetComponent<SpriteRenderer>().sprite = downLeverSprite;
        LeverState++;
        // Lowering always clears the flag, so a lever must be raised again at the far end to
        // count.
        isCorrect = false;
        break;
      case 1:
        GetComponent<SpriteRenderer>().sprite = upLeverSprite;
        LeverState = 0;
        if (desk.localPosition.x < - 0.7f || desk.localPosition.x > 0.7f) {
          isCorrect = true;
          leverController.CheckLevers();
        }
        break;
    }
  }
  private void Update() {
    if (GetComponent<SpriteRenderer>().sprite == downLeverSprite) {
      if (desk.name.Equals("LeftDesk")) {
        if (desk.localPosition.x > 0) {
          desk.localPosition = new Vector3(0, desk.localPosition.y, -0.01f);
        } else if (desk.localPosition.x < -0.8f) {
          desk.localPosition = new Vector3(-0.8f, desk.localPosition.y, -0.01f);
          // Reaching the end raises the lever by itself; the desk is clamped to -0.8, which is
          // beyond -0.7, so the lever becomes correct.
          SwitchLeverState();
        } else {
          desk.localPosition = new Vector3(desk.localPosition.x + Input.acceleration.x / 50, desk.localPosition.y, -0.01f);
        }
      }
      else {
        if (desk.localPosition.x < 0) {
          desk.localPosition = new Vector3(0, desk.localPosition.y, -0.01f);
        } else if (desk.localPosition.x > 0.8f) {
          desk.localPosition = new Vector3(0.8f, desk.localPosition.y, -0.01f);
          SwitchLeverState();
        } else {
          desk.localPosition = new Vector3(desk.localPosition.x + Input.acceleration.x / 50, desk.localPosition.y, -0.01f);
        }
      }
    }
  }
}
