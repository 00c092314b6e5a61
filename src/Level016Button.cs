/*
 * Each click reveals the next of four screen parts by fading it in over 0.1 s, counting clicks in
 * screenPartNumber, so screenParts needs at least four entries. The collider is off during each
 * fade and turns back on when the fade ends. On the fourth click (case 3) the collider stays off
 * and the counter no longer advances, so the button takes no more clicks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level016Button : MonoBehaviour, IPointerClickHandler {
  public SpriteRenderer[] screenParts;
  public Keyboard keyController;
  private int screenPartNumber = 0;
  public void OnPointerClick(PointerEventData eventData) {
    AudioManager.Instance.PlaySound("Tap");
    GetComponent<Collider2D>().enabled = false;
    switch (screenPartNumber) {
      case 0:
        screenParts[0].DOFade(1, 0.1f).OnComplete(() => {
          GetComponent<Collider2D>().enabled = true;
        });
        screenPartNumber ++;
        break;
      case 1:
        screenParts[1].DOFade(1, 0.1f).OnComplete(() => {
          GetComponent<Collider2D>().enabled = true;
        });
        screenPartNumber++;
        break;
      case 2:
        screenParts[2].DOFade(1, 0.1f).OnComplete(() => {
          GetComponent<Collider2D>().enabled = true;
        });
        screenPartNumber++;
        break;
      case 3:
        screenParts[3].DOFade(1, 0.1f);
        break;
    }
  }
}
