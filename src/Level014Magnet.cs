/*
 * Lets the player drag the magnet from the inventory to catch a key and then put the key into the
 * inventory. Pressing on this object with the magnet entity selected sets IsActive. While it is
 * set, Update moves the magnet to the pointer each frame and catches the key once the magnet is
 * close enough. Releasing the pointer after a catch uses up the magnet and ends all interaction
 * here. Three tutorial stars track the magnet pickup, the catch and the use of the key.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level014Magnet : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
  public Transform magnete;
  public Entity magneteEntity, keyEntity;
  public bool IsActive { get; private set; }
  private bool keyIsCaught = false;
  public TutorialStar[] stars;
  private void Start() {
    for (int i = 0; i < stars.Length; i++) {
      stars[i].StartShow();
    }
    magneteEntity.onPickup += () => { stars[0].Complete(); };
    keyEntity.onUse += () => { stars[2].Complete(); };
  }
  public void OnPointerDown(PointerEventData eventData) {
    InventoryCell cell = InventoryController.Instance.GetSelectedCell();
    if (cell != null && cell.GetEntity().Equals(magneteEntity)) {
      IsActive = true;
    }
  }

  public void OnPointerUp(PointerEventData eventData) {
    // Releasing without a catch only stops the drag, so the magnet stays where it was left and can
    // be grabbed again.
    IsActive = false;
    if (keyIsCaught) {
      magneteEntity.Use();
      magnete.GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
      keyEntity.PushToInventory();
      GetComponent<Collider2D>().enabled = false;
      enabled = false;
    }
  }
  private void Update() {
    if (IsActive) {
      Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
      magnete.localPosition = new Vector3(position.x, position.y, -0.3f);
      // The keyIsCaught check makes the catch happen once, so the star, reparenting and sound do not
      // repeat each frame.
      if (Vector2.Distance(magnete.localPosition, keyEntity.transform.localPosition) < 0.3f && keyIsCaught == false) {
        keyIsCaught = true;
        stars[1].Complete();
        keyEntity.transform.parent = magnete.transform;
        keyEntity.transform.localPosition = new Vector3(-0.1f, -0.18f, -0.1f);
        AudioManager.Instance.PlaySound("Iron");
      }
      // The clamp runs after the catch test, so the catch test sees the unclamped position in that
      // frame.
      if (magnete.localPosition.y < -1.61f) {
        magnete.localPosition = new Vector3(magnete.localPosition.x, -1.61f, magnete.localPosition.z);
      }
    }
  }
}
