/*
 * Opens the door when tapped with the key entity selected. The key pulses to scale 150 and back to
 * 100 while turning to 70° over 0.8 s. It then plays the unlock sound and is used up, and the
 * level completes 0.3 s later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level014Door : MonoBehaviour , IPointerClickHandler
{
    public LocationController controller;
    public Entity keyEntity;
    /// <summary>
    /// The key lands 0.6 right and 0.4 below the door's pivot. The door's collider is turned off
    /// as the animation starts.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if(cell != null)
        {
            if(cell.GetEntity().Equals(keyEntity))
            {
                GetComponent<Collider2D>().enabled = false;
                keyEntity.transform.DOScale(150, 0.5f).OnComplete(() =>
                {
                    keyEntity.transform.DOScale(100, 0.3f);
                });
                keyEntity.transform.DORotate(new Vector3(0,0,70), 0.8f);
                keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.6f, transform.position.y - 0.4f), 0.8f).OnComplete(()=>
                {
                    AudioManager.Instance.PlaySound("Unlock");
                    keyEntity.Use();
                    // Invoke resolves OpenThisDoor by its name string, so renaming the method
                    // stops the level from completing, with no compile error.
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
