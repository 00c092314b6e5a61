/*
 * A dark hole hides a button that opens the door. Using the pocket torch on it fades the torch and
 * its light in and the darkness out. A later tap with nothing selected presses the revealed red
 * button, raises the door to local Y 3.7 over 1 s and completes the level. The torch and battery
 * onPickup events complete their stars.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

public class Level013Hole : MonoBehaviour, IPointerClickHandler
{

    public Entity pocketTorchEntity;
    public Entity battery;
    public Entity torchEntity;
    public SpriteRenderer torch;
    public SpriteRenderer torchLight;

    public SpriteRenderer blackHole;
    public SpriteRenderer redBtn;

    public Transform door;
    public LocationController controller;
	 
	 public TutorialStar starBattery, starTorch, starHole;
	 
	 void Start()
	 {
		 starBattery.StartShow();
		 starTorch.StartShow();
		 starHole.StartShow();
		 
		 torchEntity.onPickup+=()=>
		 {
			 starTorch.Complete();
		 };
		 battery.onPickup+=()=>
		 {
			 starBattery.Complete();
		 }; 
	 }
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null)
        {
            if (cell.GetEntity().Equals(pocketTorchEntity))
            {
                AudioManager.Instance.PlaySound("Tap");
                pocketTorchEntity.Use();
                torch.DOFade(1, 0.5f);
                torchLight.DOFade(1, 0.5f);
                blackHole.DOFade(0, 0.5f);

            }
        }
        else
        {
            // The button responds only once the black hole's fade-out has reached 0. Taps with
            // some other item selected do nothing.
            if (blackHole.color.a <= 0)
            {
                AudioManager.Instance.PlaySound("Beep");
				
				starHole.Complete();
                
                redBtn.DOFade(0, 0.5f).OnComplete(() =>
                {
                    AudioManager.Instance.PlaySound("OpeningShutters");
                    door.DOLocalMoveY(3.7f, 1).OnComplete(() =>
                    {
                        controller.CompleteLevel();
                    });
                });
                // Turned off in the same frame as the press, long before the tweens finish, so the
                // door sequence can't be started twice.
                GetComponent<Collider2D>().enabled = false;
            }
        }
    }
}
