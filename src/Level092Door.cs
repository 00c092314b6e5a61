/*
 * A click with the key item selected scales, turns and slides the key to a spot offset from this
 * door. The key is then consumed with an unlock sound, and 0.3 s later OpenThisDoor completes the
 * level through LocationController.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Level 92 door: the key item opens it. There is no used-flag: its collider goes off as the key
/// starts to move.
/// </summary>
public class Level092Door : MonoBehaviour, IPointerClickHandler
{
    public Entity keyEntity;
    public LocationController controller;
    public TutorialStar starKey;
    
    void Start()
    {
        // The key star is cleared on pickup rather than on use.
        keyEntity.onPickup += delegate { starKey.Complete(); };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            GetComponent<Collider2D>().enabled = false;
            // The uniform negative scale (-150, then -100) negates every axis. In the plane, that
            // reads as a half turn on top of the -90 rotation.
            keyEntity.transform.DOScale(-150, 0.5f).OnComplete(() =>
            {
                keyEntity.transform.DOScale(-100, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0, 0, -90), 0.8f, RotateMode.Fast);
            // The target is 0.55 right of and 0.65 below this door. Because it is a Vector2, the
            // key's z ends at 0.
            keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.55f, transform.position.y - 0.65f), 0.8f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();

                Invoke("OpenThisDoor", 0.3f);
            });
        }
    }

    void OpenThisDoor()
    {
        controller.CompleteLevel();
    }
}
