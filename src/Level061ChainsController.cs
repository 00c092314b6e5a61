/*
 * Called after every chain click. When all chains report their valid state, it completes the
 * stars, raises the chains to y 5 and opens the door 0.5 s later. The level completes when the
 * door's move finishes.
 */
using UnityEngine;
using DG.Tweening;

public class Level061ChainsController : MonoBehaviour {
	public Level061Chain[] chains;
	public Transform door;
	public LocationController controller;
	public TutorialStar[] stars;

	void Start(){
		foreach(TutorialStar star in stars){
			star.StartShow();
		}
	}

	public void CheckChains(){
		
		for(int i=0; i<chains.Length; i++){
			if(chains[i].IsValidState() == false){
				break;
			}
			// Reaching the last index means no earlier chain broke the loop, so every chain is
			// valid.
			if(i == chains.Length-1){
				foreach(TutorialStar star in stars){
					star.Complete();
				}
				foreach(Level061Chain ch in chains){
					ch.enabled = false;
					ch.transform.DOLocalMoveY(5f, 1f);
				}
				Invoke("OpenDoor", 0.5f);
			}
		}
	}

	private void OpenDoor(){
		door.DOLocalMoveY(3.5f, 1f).OnComplete(delegate { controller.CompleteLevel();} ).OnStart(delegate {                                AudioManager.Instance.PlaySound("OpeningShutters"); } );
	}

}
