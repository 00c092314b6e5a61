using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Clicks toggle the drone between closed and opened. While it is open, clicking with the battery
/// selected flies the battery in and uses it. Clicking with nothing selected closes the drone
/// again, or, once the battery entity no longer exists, shows the title, completes the screen star
/// and locks the drone.
/// </summary>
public class Level073Drone : MonoBehaviour, IPointerClickHandler {

    public Entity battaryEntity;
    public SpriteRenderer openedDrone;
    public SpriteRenderer battaryInDrone;
    public SpriteRenderer title;
    public TutorialStar starBattary;
    public TutorialStar starScreen;

    /// <summary>
    /// True while the opened sprite is showing; the first click only opens the drone.
    /// </summary>
    bool isActive;

    void Start() {
        starBattary.StartShow();
        starScreen.StartShow();

        battaryEntity.onPickup += delegate {
			starBattary.Complete();
		};
    }
    public void OnPointerClick(PointerEventData eventData) {
        if (!isActive)
        {
            AudioManager.Instance.PlaySound("Tap");
            openedDrone.DOFade(1f, 0.5f);
            isActive = true;
        }
        else
        {
            InventoryCell slot = InventoryController.Instance.GetSelectedCell();
            // A selected item other than the battery falls through with no effect.
            if (slot != null)
            {
                if (slot.GetEntity().Equals(battaryEntity))
                {
                    battaryEntity.transform.DOScale(150f, 0.5f).OnComplete(()=> {
                        battaryEntity.transform.DOScale(70f, 0.3f);
                    });
                    battaryEntity.transform.DORotate(new Vector3(0f, 0f, 35f), 0.8f, RotateMode.Fast);
                    // The battery lands 0.45 right of and 1.8 below the drone's position before
                    // being used.
                    battaryEntity.transform.DOMove(new Vector3(transform.position.x + 0.45f, transform.position.y - 1.8f, -0.1f), 0.8f).OnComplete(() => {
                        AudioManager.Instance.PlaySound("Electricity");
                        battaryEntity.Use();
                        battaryInDrone.DOFade(1f, 0.5f);
                    });
                }
                
            }
            else
            {
                // Unity objects compare equal to null after destruction, so this branch runs only
                // once the battery entity no longer exists.
                if (battaryEntity == null)
                {
                    starScreen.Complete();
                    AudioManager.Instance.PlaySound("Tap");
                    openedDrone.DOFade(0, 0.5f);
                    battaryInDrone.DOFade(0f, 0.5f);
                    title.DOFade(1, 0.5f).SetDelay(0.3f);
                    GetComponent<Collider2D>().enabled = false;
                    enabled = false;
                }
                else
                {
                    AudioManager.Instance.PlaySound("Tap");
                    openedDrone.DOFade(0, 0.5f);
                    // The drone is reset to closed, so the next click opens it again.
                    isActive = false;
                }
            }
        }

        
    }
}
