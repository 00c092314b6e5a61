using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// A tap on the door grows the maze to full size, and only then lets the point move under physics.
/// HideField, which the point calls when it escapes, freezes the point and shrinks the maze back to
/// 0.23. It then fades both out and completes the level.
/// </summary>
public class Level025Door : MonoBehaviour, IPointerClickHandler {

	public Rigidbody2D point;
	public Transform labirint;
	public LocationController controller;
	public TutorialStar star;

	void Start () {
		
		star.StartShow ();
	}

	public void OnPointerClick (PointerEventData eventData){
		ShowField ();
	}

	void ShowField (){
		star.Complete ();
		GetComponent<Collider2D> ().enabled = false;
		labirint.transform.DOScale (1, 0.5f).OnComplete (()=>
		{
			point.isKinematic = false;		
		});

	}

	public void HideField () {
		point.isKinematic = true;
		labirint.transform.DOScale (0.23f, 0.5f).OnComplete(()=>
		{
			OpenDoor ();
		});
	}

	void OpenDoor () {
		point.GetComponent<SpriteRenderer> ().DOFade (0, 0.8f);
		labirint.GetComponent<SpriteRenderer> ().DOFade (0, 0.8f);
		controller.CompleteLevel ();
	}
}
