/*
 * Unlocks the door with the key and completes the level. A tap with the key selected sends the
 * key, growing and turning, to half a unit below the door's centre. When it arrives, the key is
 * used, the collider is turned off and the level completes one second later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level070Door : MonoBehaviour, IPointerClickHandler
{
    public Entity keyEntity;
    public LocationController controller;
    
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(()=> 
            {
                keyEntity.transform.DOScale(100, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0f, 0f, 280), 0.8f);
            // The Vector2 target is converted with z 0, so the key also moves to depth 0.
            keyEntity.transform.DOMove(new Vector2(transform.position.x, transform.position.y - 0.5f), 0.8f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                GetComponent<Collider2D>().enabled = false;
                // Until this line the collider stays on, so a second tap during the 0.8 s flight
                // can start the animation again.
                Invoke("OpenDoor", 1);
            });
        }
    }

    private void OpenDoor()
    {
        controller.CompleteLevel();
    }
}
