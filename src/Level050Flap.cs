/*
 * Fits the battery into the flap. Picking up the battery completes the box star, and Start shows
 * the controller star. A click with the battery selected tweens the battery into the slot,
 * consumes it and plays the electricity sound. It then chains three fades: the battery-on sprite,
 * then the closed door out, then the open door in. onTheRingMetal's collider is enabled only at
 * the end of that chain, about 1.8 s after the click (0.8 + 0.5 + 0.5).
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level050Flap : MonoBehaviour, IPointerClickHandler {
	public Entity batteryEntity;
	public SpriteRenderer batteryOn;
	public SpriteRenderer closeDoor;
	public SpriteRenderer openDoor;
	public Collider2D onTheRingMetal;
	public TutorialStar starBox;
	public TutorialStar starController;
	public TutorialStar starMetal;

    void Start() {
        starController.StartShow();
        batteryEntity.onPickup += delegate {
            starBox.Complete();
        };
    }

    public void OnPointerClick(PointerEventData eventData) {
        InventoryCell inventoryCell = InventoryController.Instance.GetSelectedCell();
		if (inventoryCell != null && inventoryCell.GetEntity().Equals(batteryEntity)) {
            starController.Complete();
			GetComponent<Collider2D>().enabled = false;
			batteryEntity.transform.DOScale(150, 0.5f).OnComplete (delegate {
				batteryEntity.transform.DOScale(60,0.3f);
			});
			batteryEntity.transform.DORotate(new Vector3(0,0,333),0.8f);
            // The slot sits at 0.09 right of and 0.4 below the flap's centre. The battery settles
            // at scale 60 rather than 100.
            batteryEntity.transform.DOMove(new Vector2 (transform.position.x+0.09f,transform.position.y-0.4f),0.8f).OnComplete(delegate {
				batteryEntity.Use();
                AudioManager.Instance.PlaySound("Electricity");
                batteryOn.DOFade(1, 0.5f).OnComplete (delegate {
                    closeDoor.DOFade(0, 0.5f);
                    starMetal.StartShow();
                    openDoor.DOFade(1, 0.5f).OnComplete (delegate {
                        onTheRingMetal.enabled = true;
                    });
                });
		    });
            enabled = false;
		}
    }
}
