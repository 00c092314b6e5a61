/*
 * The key can be taken only while the pig is fully visible. Giving the pig the apple moves the
 * apple onto the key, fades the pig out, slides the key into place, and then enables the key's
 * Entity component.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level024Key : MonoBehaviour, IPointerClickHandler {

	public Entity appleEntity;
	public SpriteRenderer pig;

	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		// The alpha must be exactly 1, so a pig that is still fading in rejects the apple.
		if (pig.color.a == 1 && cell != null && cell.GetEntity ().Equals(appleEntity)) {
			appleEntity.transform.DOScale (150, 0.5f).OnComplete (()=>{

				appleEntity.transform.DOScale (100, 0.3f);
			});

			appleEntity.transform.DOMove ((Vector2)transform.position + new Vector2 (0, 0), 0.8f).OnComplete (() => {

				pig.DOFade (0, 0.5f);
				appleEntity.Use ();
				transform.DOLocalMove (new Vector3 (0.35f, -1.34f, -0.1f), 0.5f).OnComplete (()=>{

					this.enabled = false;
					GetComponent<Entity>().enabled = true;
				});
			});
		
		}
	}
}
