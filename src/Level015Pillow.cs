/*
 * Lets the player cut the pillow with the knife to reveal the key. A click with the knife selected
 * moves the knife onto the pillow, then fades in this sprite and the key and plays a rip sound
 * after 0.15 s. Next the knife slides out and is used, and only then is the key's collider enabled
 * so the key can be picked up. Three stars track the knife pickup, the key pickup and the key use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level015Pillow : MonoBehaviour, IPointerClickHandler {
  public Entity knifeEntity, keyEntity;
  public TutorialStar[] stars;
  private void Start() {
    for (int i = 0; i < stars.Length; i++) {
      stars[i].StartShow();
    }
    knifeEntity.onPickup += () => { stars[0].Complete(); };
    keyEntity.onPickup += () => { stars[1].Complete(); };
    keyEntity.onUse += () => { stars[2].Complete(); };
  }
  public void OnPointerClick(PointerEventData eventData) {
    InventoryCell cell = InventoryController.Instance.GetSelectedCell();
    if (cell != null && cell.GetEntity().Equals(knifeEntity)) {
      // Disabled at once, so a second click cannot restart the cut.
      GetComponent<Collider2D>().enabled = false;
      knifeEntity.transform.DOScale(150, 0.5f).OnComplete(() => {
        knifeEntity.transform.DOScale(100, 0.3f);
      });
      knifeEntity.transform.DORotate(new Vector3(0, 0, 110), 0.8f);
      knifeEntity.transform.DOMove(new Vector2(transform.position.x + 0.2f, transform.position.y + 0.2f), 0.8f).OnComplete(() => {
        GetComponent<SpriteRenderer>().DOFade(1, 0.4f).SetDelay(0.4f);
        keyEntity.GetComponent<SpriteRenderer>().DOFade(1, 0.4f).SetDelay(0.4f);
        // Invoke finds PlaySound by its name in this string, so renaming the method without
        // changing the string stops the sound.
        Invoke("PlaySound", 0.15f);
        knifeEntity.transform.DOMoveX(transform.position.x + 0.8f, 0.5f).SetDelay(0.3f).OnComplete(() => {
          knifeEntity.Use();
          keyEntity.GetComponent<Collider2D>().enabled = true;
        });
      });
    }
  }
  private void PlaySound() {
    AudioManager.Instance.PlaySound("CottonRip");
  }
}
