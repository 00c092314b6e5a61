/*
 * Lets the player pry open the crack with the rack, but only after the floor board is fully shown.
 * Start ties the rack and key stars to their pickup events. With the rack selected, the tool
 * grows, rotates and moves in two steps. Then the crack sprite shows, the key fades in and becomes
 * clickable, the rack is used and this component disables itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level062Crack : MonoBehaviour, IPointerClickHandler {

	public Entity rackEntity;
	public SpriteRenderer boardOnFloor;
	public SpriteRenderer key;
	public TutorialStar starRack;
	public TutorialStar starKey;

	void Start () {
		starKey.StartShow();
		starRack.StartShow();
		rackEntity.onPickup += delegate {
			starRack.Complete();
		};
		key.GetComponent<Entity>().onPickup += delegate {
			starKey.Complete();
		};
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Alpha must be exactly 1, which holds only once the board's fade-in has finished.
		if(boardOnFloor.color.a == 1) {
			InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
			if(selectedCell != null && selectedCell.GetEntity().Equals(rackEntity)) {
				rackEntity.transform.DOScale(150, 0.5f).OnComplete(delegate {
					rackEntity.transform.DOScale(100, 0.3f);
				});
				rackEntity.transform.DORotate(new Vector3(0, 0, -55), 0.8f);
				rackEntity.transform.DOMove(new Vector2(transform.position.x -2, transform.position.y-0.5f), 0.8f).OnComplete(delegate {
					rackEntity.transform.DOMove(new Vector2(transform.position.x -1, transform.position.y-0.5f), 0.2f).OnComplete(delegate {
						AudioManager.Instance.PlaySound("Blow");
						GetComponent<Collider2D>().enabled = false;
						GetComponent<SpriteRenderer>().DOFade(1, 0.3f);
						key.DOFade(1, 0.3f).OnComplete(delegate {
							key.GetComponent<Collider2D>().enabled = true;
						});
						rackEntity.Use();
						enabled = false;
					});
				});
			}
		}
	}
}
