/*
 * A tap with the key entity selected unlocks this door. The key pulses to scale 150 and back to
 * 100, turns to -70° and moves to 0.2 right and 0.2 below the door's pivot over 0.8 s. When the
 * move ends, it plays the unlock sound and is used up, and the level completes 0.3 s later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level010Door : MonoBehaviour, IPointerClickHandler
{
    public LocationController controller;
    public Entity keyEntity;
	public TutorialStar starDoor;
	
	
	void Start()
	{
		starDoor.StartShow();
	 
	}
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null)
        {
            if (cell.GetEntity().Equals(keyEntity))
            {
                // This door's collider is turned off as the key starts to move, so it can't take a
                // second tap.
                GetComponent<Collider2D>().enabled = false;
				starDoor.Complete();
				TutorialController.Instance.Reset();
                keyEntity.transform.DOScale(150, 0.5f).OnComplete(() =>
                {
                    keyEntity.transform.DOScale(100, 0.3f);
                });
                keyEntity.transform.DORotate(new Vector3(0,0,-70), 0.8f);
                keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.2f, transform.position.y - 0.2f), 0.8f).OnComplete(()=>
                {
                    AudioManager.Instance.PlaySound("Unlock");
                    keyEntity.Use();
                    // Invoke finds OpenThisDoor by its name string, so renaming that method stops
                    // completion without a compile error.
                    Invoke("OpenThisDoor", 0.3f);   
                });
                
            }
        }
    }
    private void OpenThisDoor()
    {
        controller.CompleteLevel();
    }

}
