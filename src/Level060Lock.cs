/*
 * Unlocks the door when the lock is clicked with keyEntity selected in the inventory. The key
 * grows, turns to 245 degrees and slides to 0.5 units below the lock. When that move ends, the key
 * is used and the lock sprites swap. OpenDoor then runs one second later, fading every
 * hideElements sprite and completing the level.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level060Lock : MonoBehaviour, IPointerClickHandler {

	public Entity keyEntity;
	public LocationController controller;
	public SpriteRenderer openedLock, closedLock;
	public SpriteRenderer[] hideElements;
	public TutorialStar starLock;
    public TutorialStar starKey;

	void Start () {
		starKey.StartShow();
        starLock.StartShow();
		// The key star completes when the key is picked up, while the lock star waits for a
		// successful click.
		keyEntity.onPickup += delegate{
			starKey.Complete();
		};
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
		if (selectedCell != null && selectedCell.GetEntity().Equals(keyEntity))
        {	
			starLock.Complete();
			keyEntity.transform.DOScale(150, 0.5f).OnComplete(delegate {
				keyEntity.transform.DOScale(100, 0.3f);
			});
			keyEntity.transform.DORotate(new Vector3(0, 0, 245), 0.8f);
            keyEntity.transform.DOMove(new Vector2(transform.position.x, transform.position.y - 0.5f), 0.8f).OnComplete(delegate {	
				AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
				// Turning the collider off after the key is consumed stops later clicks on the
				// opened lock.
				GetComponent<Collider2D>().enabled = false;
				openedLock.DOFade(1, 0.5f);
				closedLock.DOFade(0, 0.5f);
				Invoke("OpenDoor", 1);
            });
        }
	}

	private void OpenDoor(){
		foreach(SpriteRenderer el in hideElements){
				el.DOFade(0, 0.7f);
			}
		controller.CompleteLevel();
	}

}
