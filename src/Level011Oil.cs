/*
 * Runs the screw-and-oil step and most of its tutorial stars. Using the screw entity on this
 * object seats the screw in screwHole and fades this oil sprite in. Using the empty bottle on the
 * fully visible sprite then fills it: the full bottle fades in, and about two seconds later it is
 * pushed to the inventory. The onPickup events of the screw and the two bottles each complete a
 * star.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

public class Level011Oil : MonoBehaviour, IPointerClickHandler
{
    public Entity screwEntity;
    public Entity bottleEntityEmpty;
    public Entity bottleEntityFull;

    public Transform screwHole;

	 public TutorialStar starScrew, starCross, starOilEntity, starOil, starLever;
	 
	 void Start()
	 { 
		 // starOil is not started here. It starts only when the screw is used, which is also when
		 // starCross completes; starLever is completed by the lever's tap.
		 starScrew.StartShow();
		 starCross.StartShow();
		 starOilEntity.StartShow();
		 starLever.StartShow();
		 
		 screwEntity.onPickup+=()=>
		 {
			 starScrew.Complete();
		 };
		 bottleEntityEmpty.onPickup+=()=>
		 {
			 starOilEntity.Complete();
		 };
		 bottleEntityFull.onPickup+=()=>
		 {
			 starOil.Complete();
		 };
	 }
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(screwEntity))
        {
				starCross.Complete();
				starOil.StartShow();
                screwEntity.transform.DOScale(150, 0.5f).OnComplete(() =>
                {
                    screwEntity.transform.DOScale(80, 0.3f);
                });
                screwEntity.transform.DORotate(new Vector3(0, 0, -25), 0.8f);
                // The screw moves in two steps. First it goes to 0.8 left and 0.2 above the hole
                // over 0.8 s, then 0.4 further right and slightly lower in 0.2 s.
                screwEntity.transform.DOMove(new Vector2(screwHole.position.x - 0.8f, screwHole.position.y + 0.2f), 0.8f).OnComplete(() =>
                {
                    screwEntity.transform.DOMove(new Vector2(screwHole.position.x - 0.4f, screwHole.position.y + 0.08f), 0.2f).OnComplete(() =>
                    {
                        AudioManager.Instance.PlaySound("AxeHit");
                        screwEntity.Use();
                         GetComponent<SpriteRenderer>().DOFade(1,1f);
                    });
                });

        }
        else if (cell != null)
        {
            if (cell.GetEntity().Equals(bottleEntityEmpty))
            {
                if(GetComponent<SpriteRenderer>().color.a == 1)
                {
                    AudioManager.Instance.PlaySound("Tap");
                    bottleEntityEmpty.Use();
                    bottleEntityFull.GetComponent<SpriteRenderer>().DOFade(1,1);
                     // Leaving the oil at 0.8 alpha makes the alpha-1 check above fail, so the
                     // bottle can be filled only once.
                     GetComponent<SpriteRenderer>().DOFade(.8f,1).SetDelay(1).OnComplete(()=>
                    {
                        bottleEntityFull.PushToInventory(false);
                    });

                }
            }
        }
    }
}
