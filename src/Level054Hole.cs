/*
 * Breaks the hole open with the hammer. With the hammer selected, a click grows the hammer to 150
 * and back to 80 while it moves to 0.4 right and 0.1 above the hole. It then swings to 50°, after
 * which the hole sprite and the key fade in and the blow sound plays. The key's collider is
 * enabled only once its fade finishes, and the hammer is consumed in the same step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level054Hole : MonoBehaviour, IPointerClickHandler {
    public SpriteRenderer key;
	public Entity hammerEntity;

    public void OnPointerClick(PointerEventData eventData) {
        InventoryCell inventoryCell = InventoryController.Instance.GetSelectedCell();
		if (inventoryCell != null && inventoryCell.GetEntity().Equals(hammerEntity)) {
			hammerEntity.transform.DOScale(150, 0.5f).OnComplete (delegate {
				hammerEntity.transform.DOScale(80,0.3f);
			});
            hammerEntity.transform.DOMove(new Vector2 (transform.position.x+0.4f,transform.position.y + 0.1f),0.8f).OnComplete(delegate {
			    hammerEntity.transform.DORotate(new Vector3(0,0,50),0.2f).OnComplete(delegate {
                    GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
                    key.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(delegate {
                        key.GetComponent<Collider2D>().enabled = true;
                    });
                    AudioManager.Instance.PlaySound("Blow");
				    hammerEntity.Use();
		        });    
            });
        }
    }
}
