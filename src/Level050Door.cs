/*
 * Takes two inserts on the door, first the ring and then the handle. With the ring selected, a
 * click moves the ring onto the door's centre, fades in the ring sprite and consumes the ring
 * entity. The handle branch runs only when ringEntity is null. For a Unity object that also holds
 * once the object has been destroyed. Fitting the handle finishes the metal star and shows the
 * door-handle star. It then disables the door's collider and enables the ring's collider, which
 * hands input over to the ring dial.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level050Door : MonoBehaviour, IPointerClickHandler {
	public Entity handleEntity;
	public Entity ringEntity;
	public SpriteRenderer handle;
	public SpriteRenderer ring;
	public TutorialStar starCircle;
	public TutorialStar starHandle;
	public TutorialStar starMetal;
    public TutorialStar starDoorHandle;

    void Start() {
        starCircle.StartShow();
        starHandle.StartShow();
        handleEntity.onPickup += delegate {
            starHandle.Complete();
        };
        ringEntity.onPickup += delegate {
            starCircle.Complete();
        };
    }

    public void OnPointerClick(PointerEventData eventData) {
        InventoryCell inventoryCell = InventoryController.Instance.GetSelectedCell();
		if (inventoryCell != null && inventoryCell.GetEntity().Equals(ringEntity)) {
			ringEntity.transform.DOScale(150, 0.5f).OnComplete (delegate {
				ringEntity.transform.DOScale(100,0.3f);
			});
			ringEntity.transform.DORotate(new Vector3(0,0,0),0.8f);
            ringEntity.transform.DOMove(new Vector2 (transform.position.x,transform.position.y),0.8f).OnComplete(delegate {
                ring.DOFade(1, 0.5f);
				ringEntity.Use();
                AudioManager.Instance.PlaySound("Tap");
		    });
        } else {
            // The ring check above runs first, so a click with the handle selected reaches this
            // branch only while ringEntity compares as null.
            if (ringEntity == null && inventoryCell != null && inventoryCell.GetEntity().Equals(handleEntity)) {
                handleEntity.transform.DOScale(150, 0.5f).OnComplete (delegate {
				    handleEntity.transform.DOScale(100,0.3f);
			    });
			    handleEntity.transform.DORotate(new Vector3(0,0,0),0.8f);
                handleEntity.transform.DOMove(new Vector2 (transform.position.x,transform.position.y+0.2f),0.8f).OnComplete(delegate {
                    handle.DOFade(1, 0.5f);
				    handleEntity.Use();
                    starMetal.Complete();
                    starDoorHandle.StartShow();
                    AudioManager.Instance.PlaySound("Tap");
                    // Everything in this block waits for the 0.8 s move to finish. Until then the
                    // door still accepts clicks.
                    GetComponent<Collider2D>().enabled = false;
                    ring.GetComponent<Collider2D>().enabled = true;
                    enabled = false;
		        });
            }
        }
    }
}
