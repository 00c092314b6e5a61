/*
 * Lets the player cut the box open with the knife from the inventory. Start shows both tutorial
 * stars and completes the knife star when the knife is picked up. A click on the box with the
 * knife selected tweens the knife over the box and plays the rip sound. It then fades in the box
 * sprite and the battery, and finally sinks the knife and consumes it. The battery's collider
 * turns on only after its fade ends, so it cannot be clicked while still invisible.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level050Box : MonoBehaviour, IPointerClickHandler {
	public Entity knifeEntity;
	public SpriteRenderer batteryInBox;
	public TutorialStar starBox;
    public TutorialStar starKnife;
	
    void Start() {
        starKnife.StartShow();
        starBox.StartShow();
        knifeEntity.onPickup += delegate {
            starKnife.Complete();
        };
    }

    public void OnPointerClick(PointerEventData eventData) {
        InventoryCell inventoryCell = InventoryController.Instance.GetSelectedCell();
		if (inventoryCell != null && inventoryCell.GetEntity().Equals(knifeEntity)) {
			// With the box collider off, later clicks no longer hit the box while the tween chain
			// is running.
			GetComponent<Collider2D>().enabled = false;
			knifeEntity.transform.DOScale(150, 0.5f).OnComplete (delegate {
				knifeEntity.transform.DOScale(100,0.3f);
			});
			knifeEntity.transform.DORotate(new Vector3(0,0,300),0.8f);
            // The knife stops 0.6 above the box centre, then moves down to 0.2 below it before Use
            // is called.
            knifeEntity.transform.DOMove(new Vector2 (transform.position.x,transform.position.y+0.6f),0.8f).OnComplete(delegate {
                AudioManager.Instance.PlaySound("CottonRip");
                GetComponent<SpriteRenderer>().DOFade(1, 0.5f).SetDelay(0.3f);
                batteryInBox.DOFade(1, 0.5f).SetDelay(0.3f).OnComplete(delegate {
                    batteryInBox.GetComponent<Collider2D>().enabled = true;
                });
                knifeEntity.transform.DOMove(new Vector2 (transform.position.x,transform.position.y-0.2f),0.8f).OnComplete(delegate {
				    knifeEntity.Use();
                });
		    });
            enabled = false;
		}
    }
}
