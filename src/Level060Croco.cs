/*
 * Handles clicks on the crocodile head. Using the selected stair metal entity places it in the
 * mouth and makes the key clickable. Any other click while stairMetalEntity is set hides the key,
 * disables this collider and plays the head-shake animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level060Croco : MonoBehaviour, IPointerClickHandler {	
	public Animator crocoAnimator;
	public SpriteRenderer stairMetalInCroco;
	public SpriteRenderer key;
	public Entity stairMetalEntity;
	public void OnPointerClick(PointerEventData eventData)
	{
		ClickHead();
	}

	private void ClickHead(){
		InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
		if (selectedCell != null && selectedCell.GetEntity().Equals(stairMetalEntity)) {
			stairMetalEntity.Use();
			AudioManager.Instance.PlaySound("Tap");
			stairMetalInCroco.DOFade(1, 0.5f);
			key.GetComponent<Collider2D>().enabled = true;
			GetComponent<Collider2D>().enabled = false;
		}
		else if(stairMetalEntity != null){
			AudioManager.Instance.PlaySound("Tap");
			GetComponent<Collider2D>().enabled = false;
			key.gameObject.SetActive(false);
			crocoAnimator.PlayInFixedTime("ShakeHead", -1, float.NegativeInfinity);
			AudioManager.Instance.PlaySound("Water2");
		}
	}
}
