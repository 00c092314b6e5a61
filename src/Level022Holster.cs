/*
 * Using the key fades in the holster and the pistol. When the fade ends, the clickable area moves
 * from the holster to the pistol and this script turns itself off. Separate stars mark picking up
 * the key and the pistol.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level022Holster : MonoBehaviour, IPointerClickHandler {

	public Entity keyEntity;
	public SpriteRenderer pistol;
	public TutorialStar starKey;
	public TutorialStar starHolster;

	void Start () {

		starKey.StartShow ();
		starHolster.StartShow ();

		keyEntity.onPickup += () => {
			starKey.Complete ();
		};

		pistol.GetComponent<Entity> ().onPickup += () => {
			starHolster.Complete ();
		};	
	}


	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		if (cell != null && cell.GetEntity ().Equals(keyEntity)) {
			keyEntity.Use ();
			AudioManager.Instance.PlaySound ("ScissorsCut");
			GetComponent<SpriteRenderer>().DOFade (1, 1);
			pistol.DOFade (1, 1).OnComplete (()=>{
				GetComponent<Collider2D>().enabled = false;
				pistol.GetComponent<Collider2D>().enabled = true;
				this.enabled = false;
			});
		}
	}
}
