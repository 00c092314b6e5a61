/*
 * With the ball selected, a tap pulses the held ball and moves it just left of the ball in the
 * scene. That ball is then activated, the held one is used up, and the hole stops taking taps.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level026Hole : MonoBehaviour, IPointerClickHandler {
	public Entity ballEntity;
	public Transform ball;
	public TutorialStar starHole;
	public TutorialStar starBall;

	void Start () {
		starBall.StartShow ();
		starHole.StartShow ();

		// Picking up the ball completes its star, and using it in the hole completes the hole
		// star.
		ballEntity.onPickup += () => {
			starBall.Complete ();
		};
	}

	public void OnPointerClick (PointerEventData eventData){
		InventoryCell cell = InventoryController.Instance.GetSelectedCell ();
		if (cell != null && cell.GetEntity ().Equals(ballEntity)) {
			starHole.Complete ();
			AudioManager.Instance.PlaySound ("Tap");
			ballEntity.transform.DOScale (150, 0.5f).OnComplete (()=>{
				
				ballEntity.transform.DOScale (60, 0.3f);
			});
			ballEntity.transform.DOMove (new Vector2 (ball.transform.position.x - 0.05f, ball.transform.position.y), 0.8f).OnComplete (() => {
				ball.gameObject.SetActive (true);
				ballEntity.Use ();
				GetComponent<Collider2D> ().enabled = false;
			});
		}
	}
}
