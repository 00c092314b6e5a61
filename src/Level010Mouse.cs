/*
 * One mouse that peeks out on request. ShowMouse fades it in over 0.5 s and keeps its collider on
 * until it fades out between 1 and 1.5 s, then asks the controller for the next peek. A tap marks
 * it used, which ends the cycle. Its own onPickup starts the controller's star.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level010Mouse : MonoBehaviour, IPointerClickHandler {

    public Level010MouseController mousesController;
    public bool IsUsed{get;private set;}
	
	 
	 void Start()
	 {
		GetComponent<Entity>().onPickup+=()=>
		{
			mousesController.star.StartShow();
		};
	 }
    public void OnPointerClick(PointerEventData eventData)
    {
        IsUsed = true;
        GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
    }
    public void ShowMouse()
    {
        if(!IsUsed)
        {
            GetComponent<SpriteRenderer>().DOFade(1,0.5f).OnComplete(()=>
            {
                GetComponent<Collider2D>().enabled = true;
            });
            GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetDelay(1).OnComplete(()=>
            {
                GetComponent<Collider2D>().enabled = false;
                mousesController.ShowMouses();
            });
        }
    }
}
