/*
 * Cuts open the box with the knife. A click with the knife selected turns off this component and
 * moves the knife onto the box in two tweens, with a rip sound between them. The knife is then
 * used, and the opened box and the button fade in. The box collider turns off and the button
 * collider turns on only after the button's fade ends, so the button cannot be clicked while it is
 * invisible.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level021Box : MonoBehaviour, IPointerClickHandler {
  public Entity knife;
  public SpriteRenderer openedBox, buttonEntity;
  public TutorialStar starKnife;
  private void Start() {
    starKnife.StartShow();
    knife.onPickup += () => {
      starKnife.Complete();
    };
  }
  public void OnPointerClick(PointerEventData eventData) {
    InventoryCell cell = InventoryController.Instance.GetSelectedCell();
    if (cell != null && cell.GetEntity().Equals(knife)) {
      // A disabled component gets no further pointer events from the event system, so this blocks
      // a second cut while the collider is still on.
      enabled = false;
      knife.transform.DOScale(150, 0.5f).OnComplete(() => {
        knife.transform.DOScale(100, 0.3f);
      });
      knife.transform.DORotate(new Vector3(0, 0, 46), 0.8f);
      knife.transform.DOMove(new Vector2(transform.position.x + 0.3f, transform.position.y + 0.95f), 0.8f).OnComplete(() => {
        AudioManager.Instance.PlaySound("CottonRip");
        knife.transform.DOMove(new Vector2(transform.position.x + 0.45f, transform.position.y + 0.7f), 0.4f).OnComplete(() => {
          knife.Use();
          openedBox.DOFade(1, 0.5f);
          buttonEntity.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(() => {
            GetComponent<Collider2D>().enabled = false;
            buttonEntity.GetComponent<Collider2D>().enabled = true;
          });
        });
      });
    }
  }
}
