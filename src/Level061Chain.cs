/*
 * Chain that steps through four heights on each click, 0→1→2→3→0, then asks the controller to
 * recheck all chains; IsValidState compares the state with validState.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level061Chain : MonoBehaviour, IPointerClickHandler {
	public int validState;
	public Level061ChainsController chainsController;
	/// <summary>
	/// Starts at 1, so the first click moves the chain to local y 4.1 and sets state 2.
	/// </summary>
	private int chainState = 1;
	
	public void OnPointerClick(PointerEventData eventData)
	{	
		AudioManager.Instance.PlaySound("Tap");
		// Killing running tweens lets rapid clicks retarget the chain without two moves
		// overlapping.
		transform.DOKill();
		switch(chainState){
		case 3:
			transform.DOLocalMoveY(2.3f, 0.5f);
			chainState = 0;
			break;
		case 2:
			transform.DOLocalMoveY(3.2f, 0.5f);
			chainState++;
			break;
		case 1:
			transform.DOLocalMoveY(4.1f, 0.5f);
			chainState++;
			break;
		case 0:
			transform.DOLocalMoveY(5f, 0.5f);
			chainState++;
			break;
		}
		chainsController.CheckChains();
	}

	public bool IsValidState(){
		if(chainState == validState){
			return true;
		}
		else{
			return false;
		}
	}
}
