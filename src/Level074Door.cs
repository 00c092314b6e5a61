/*
 * Clicking the door with the key selected turns off the door's collider and animates the key: it
 * grows and shrinks, spins toward 280 degrees, and flies beside the lock. On arrival it plays the
 * unlock sound, uses the key, and completes the level 0.3 s later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level074Door : MonoBehaviour, IPointerClickHandler {

    public LocationController controller;
    public Entity keyEntity;

    public void OnPointerClick(PointerEventData eventData)
    {
         InventoryCell slot = InventoryController.Instance.GetSelectedCell();

        if (slot != null)
        {
            if (slot.GetEntity().Equals(keyEntity))
            {
                // The collider is turned off first so repeated clicks cannot start a second
                // animation.
                GetComponent<Collider2D>().enabled = false;
                keyEntity.transform.DOScale(150f, 0.5f).OnComplete(()=> {
                    keyEntity.transform.DOScale(100f, 0.3f);
                });
                keyEntity.transform.DORotate(new Vector3(0f, 0f, 280f), 0.8f, RotateMode.Fast);
                // Passing a Vector2 sets the target z to 0. The key ends 0.9 right of and 0.5
                // below the door.
                keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.9f, transform.position.y - 0.5f), 0.8f).OnComplete(() => {
                    AudioManager.Instance.PlaySound("Unlock");
                    keyEntity.Use();
                    Invoke("OpenThisDoor", 0.3f);
                });
            }
        }
    }

    void OpenThisDoor() {
        controller.CompleteLevel();
    }
}
