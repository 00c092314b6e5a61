/*
 * Unlocks the door with the selected key and then completes the level. The key grows to scale 150,
 * then settles at 100, while it rotates to 100 degrees and moves to a point right of and below the
 * door over 0.8 seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level034Door : MonoBehaviour, IPointerClickHandler
{
    public LocationController controller;
    public Entity keyEntity;

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            // The collider is turned off before the tweens start, so clicks during the animation
            // cannot begin a second unlock.
            GetComponent<Collider2D>().enabled = false;
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(() => {
                keyEntity.transform.DOScale(100, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0, 0, 100), 0.8f);
            keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.7f, transform.position.y - 0.4f), 0.8f).OnComplete(() => {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                // OpenThisDoor is called by name 0.3 seconds after the unlock sound, so this
                // string must match the method name.
                Invoke("OpenThisDoor", 0.3f);
            });
        }
    }

    private void OpenThisDoor()
    {
        controller.CompleteLevel();
    }
}
