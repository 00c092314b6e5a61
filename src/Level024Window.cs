/*
 * Breaking the window with the axe. The axe is flipped, enlarged and settled, then carried to the
 * window and swung to 45 degrees and back. After that it is used up, the window, pig and key fade
 * in, and the key star appears. Stars also mark picking up the axe and the key.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level024Window : MonoBehaviour, IPointerClickHandler {

	public SpriteRenderer key;
	public SpriteRenderer pig;
	public Entity axeEntity;
	public TutorialStar starAxe;
	public TutorialStar starKey;
	public TutorialStar starWindow;

	void Start () {
		starWindow.StartShow ();
		starAxe.StartShow ();

		axeEntity.onPickup += () => {
			starAxe.Complete ();
		};

		key.GetComponent<Entity> ().onPickup += () => {
			starKey.Complete ();
		};

	}
	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		if (cell != null && cell.GetEntity ().Equals(axeEntity)) {
			
			starWindow.Complete ();
			// A negative Y scale mirrors the axe. The Y tweens stay negative (-150, then -80) so
			// the axe stays flipped while X goes to 150 and then 80.
			axeEntity.transform.localScale = new Vector3 (100, -100, 100);
			axeEntity.transform.DOScaleX (150, 0.5f).OnComplete (()=>{

				axeEntity.transform.DOScaleX (80, 0.3f);
			});
			axeEntity.transform.DOScaleY (-150, 0.5f).OnComplete (()=>{

				axeEntity.transform.DOScaleY (-80, 0.3f);
			});
			axeEntity.transform.DORotate (new Vector3 (0, 0, 0), 0.8f);
			axeEntity.transform.DOMove ((Vector2)transform.position + new Vector2 (0.6f, -0.5f), 0.8f).OnComplete (() => {
				axeEntity.transform.DORotate (new Vector3 (0, 0, 45), 0.2f).OnComplete (()=>{
					AudioManager.Instance.PlaySound ("Blow");
					axeEntity.transform.DORotate (new Vector3 (0, 0, 0), 0.5f).OnComplete (()=>{
						axeEntity.Use ();
						starKey.StartShow();
						GetComponent<SpriteRenderer> ().DOFade (1, 0.5f);
						pig.DOFade (1, 0.7f);
						key.DOFade (1, 0.7f);

					});
				});
			});
		}
	}
}
