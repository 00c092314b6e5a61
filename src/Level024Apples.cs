/*
 * Using the knife on the apple pile animates a cut. The knife pulses, tilts and moves onto the
 * pile; when it arrives, the pile and an apple fade in and the knife moves aside. The apple's
 * collider is enabled only after its fade finishes, and the knife is used up last.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level024Apples : MonoBehaviour, IPointerClickHandler {
	public Entity knifeEntity;
	public SpriteRenderer apple;
	public TutorialStar starKnife;
	public TutorialStar starApples;
	public TutorialStar starApple;

	void Start () {
		starKnife.StartShow ();
		starApples.StartShow ();

		apple.GetComponent<Entity> ().onPickup += () => {
			starApple.Complete ();
		};

		knifeEntity.onPickup += () => {
			starKnife.Complete ();
		};
	}

	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		if (cell != null && cell.GetEntity ().Equals(knifeEntity)) {
			// Turned off at once, so repeated taps during the animation cannot start the sequence
			// again.
			GetComponent<Collider2D> ().enabled = false;
			knifeEntity.transform.DOScale (150, 0.5f).OnComplete (()=>{

				knifeEntity.transform.DOScale (100, 0.3f);
			});
			knifeEntity.transform.DORotate (new Vector3 (0, 0, -10), 0.8f);
			knifeEntity.transform.DOMove ((Vector2)transform.position + new Vector2 (0, 0.25f), 0.8f).OnComplete (() => {

				starApples.Complete();
				AudioManager.Instance.PlaySound("CottonRip");
				GetComponent<SpriteRenderer>().DOFade(1, 0.6f).SetDelay(0.2f);
				apple.DOFade(1, 0.6f).SetDelay(0.2f).OnComplete(()=>{
					apple.GetComponent<Collider2D>().enabled = true;	
				});


				knifeEntity.transform.DOMove ((Vector2)transform.position + new Vector2 (-0.7f, 0.45f), 0.8f).OnComplete (() => {
					// The apple star is shown only after the knife has moved off the pile.
					starApple.StartShow();
					knifeEntity.Use ();
				});
			});
		}
	}
}
