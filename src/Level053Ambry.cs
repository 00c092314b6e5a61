/*
 * Unlocks the cabinet with the key. With the key selected, a click completes the lock star and
 * resets the tutorial. The key then grows, turns to -70° and moves to 0.22 right and 0.28 above
 * the lock. When the move ends, the unlock sound plays, the key is consumed and the lock sprite
 * fades out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level053Ambry : MonoBehaviour, IPointerClickHandler {
	public Entity keyEntity;
	public TutorialStar starLock;

    void Start() {
        starLock.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData) {
        InventoryCell inventoryCell = InventoryController.Instance.GetSelectedCell();
		if (inventoryCell != null && inventoryCell.GetEntity().Equals(keyEntity)) {
            starLock.Complete();
            TutorialController.Instance.Reset();
			keyEntity.transform.DOScale(150, 0.5f).OnComplete (delegate {
				keyEntity.transform.DOScale(100,0.3f);
			});
			keyEntity.transform.DORotate(new Vector3(0,0,-70),0.8f);
            keyEntity.transform.DOMove(new Vector2 (transform.position.x+0.22f,transform.position.y+0.28f),0.8f).OnComplete(delegate {
                AudioManager.Instance.PlaySound("Unlock");
				keyEntity.Use();
                GetComponent<SpriteRenderer>().DOFade(0,0.5f);
		    });
        }
    }
}
