/*
 * Runs the reactor in three click steps. The first click opens the cap. A later click with the
 * battery entity selected uses it, flies the battery into place, shows a drag hint and turns off
 * this collider until Level017Battery turns it back on at the top of its push. The next click,
 * once the battery's collider is off, completes the first star, closes the cap, raises the door
 * and then completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level017Reactor : MonoBehaviour, IPointerClickHandler {
  public Transform reactorCap, battery, door;
  public bool IsClosed { get; private set; }
  public Entity batteryEntity;
  public LocationController controller;
  public TutorialStar[] stars;
  private void Start() {
    for (int i = 0; i < stars.Length; i++) {
      stars[i].StartShow();
    }
    batteryEntity.onPickup += () => { stars[1].Complete(); };
    IsClosed = true;
  }
  public void OnPointerClick(PointerEventData eventData) {
    // The cell is read before the branches, but only the battery step uses it.
    InventoryCell cell = InventoryController.Instance.GetSelectedCell();
    if (IsClosed) {
      IsClosed = false;
      AudioManager.Instance.PlaySound("CreakMetal");
      reactorCap.DORotate(new Vector3(0, 0, 295), 1f);
    }
    else if (!IsClosed && cell != null && cell.GetEntity().Equals(batteryEntity)) {
      batteryEntity.Use();
      AudioManager.Instance.PlaySound("Tap");
      battery.transform.DOScale(1f, 0.5f).OnComplete(() => {
        battery.transform.DOScale(0.7f, 0.3f);
      });
      battery.transform.DOMove(new Vector3(-0.25f, transform.position.y - 0.3f, -0.1f), 0.8f).OnComplete(() => {
        // The hint drags from 0.2 below to 0.3 above the battery's final position, showing the
        // upward push it needs.
        TutorialController.Instance.Drag(new Vector3(battery.transform.position.x,
             battery.transform.position.y - 0.2f, battery.transform.position.z),
             new Vector3(battery.transform.position.x,
             battery.transform.position.y + 0.3f, battery.transform.position.z));
      });
      GetComponent<Collider2D>().enabled = false;
    }
    else if (!IsClosed && battery.GetComponent<Collider2D>().enabled == false) {
      stars[0].Complete();
      AudioManager.Instance.PlaySound("CreakMetal");
      reactorCap.DORotate(new Vector3(0, 0, 0), 1f).OnComplete(() => {
        AudioManager.Instance.PlaySound("OpeningShutters");
        door.DOLocalMoveY(3.9f, 1f).OnComplete(() => {
          controller.CompleteLevel();
        });
      });
      GetComponent<Collider2D>().enabled = false;
    }
  }
}
