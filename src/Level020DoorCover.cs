/*
 * Scrapes the cover off the door. During a drag that began with the putty knife selected, alpha
 * drops by the frame time on each drag event, and the sprite's alpha is set to half of it. A
 * scraping sound plays at most every 0.3 s. Because alpha starts at twice the sprite's alpha, an
 * opaque cover takes about 2 s of dragging to clear. Ending the drag stops the scraping and clears
 * the tutorial hint.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level020DoorCover : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
  private float alpha;
  public Entity puttyKnife;
  private float timeToSound;
  private  bool isCrack;
  public TutorialStar star;
  private void Start() {
    star.StartShow();
    alpha = GetComponent<SpriteRenderer>().color.a * 2;
  }
  public void OnDrag(PointerEventData eventData) {
    if (alpha > 0 && isCrack) {
      alpha -= Time.deltaTime;
      GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha / 2);
      if (timeToSound <= 0) {
        timeToSound = 0.3f;
        AudioManager.Instance.PlaySound("NogMetal");
      }
    }
    timeToSound -= Time.deltaTime;
  }

  public void OnBeginDrag(PointerEventData eventData) {
    InventoryCell cell = InventoryController.Instance.GetSelectedCell();
    if (cell != null && cell.GetEntity().Equals(puttyKnife)) {
      star.Complete();
      isCrack = true;
    }
  }

  public void OnEndDrag(PointerEventData eventData) {
    isCrack = false;
    TutorialController.Instance.Reset();
  }
}
