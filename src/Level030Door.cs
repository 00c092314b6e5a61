/*
 * Unlocks the door with the selected key and then completes the level. The key grows to scale 150
 * over 0.5 seconds, then settles at 100, while it rotates to -70 degrees and glides to a point
 * just right of and below the door over 0.8 seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level030Door : MonoBehaviour, IPointerClickHandler
{
    public LocationController controller;
    public Entity keyEntity;

    public TutorialStar starKey;

    private void Start()
    {
        keyEntity.onPickup += () =>
        {
            starKey.Complete();
        };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            // Disabling the collider as the key starts to move stops a second unlock.
            GetComponent<Collider2D>().enabled = false;
            // Tutorial markers are reset as soon as a correct key click is accepted.
            TutorialController.Instance.Reset();
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(() => {
                keyEntity.transform.DOScale(100, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0, 0, -70), 0.8f);
            // Unlock sound and key use wait until the move finishes, and the level completes 0.3
            // seconds after that.
            keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.2f, transform.position.y - 0.2f), 0.8f).OnComplete(() => {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                // Invoke finds the method by its string name, so renaming OpenThisDoor without
                // updating this string silently stops the level from completing.
                Invoke("OpenThisDoor", 0.3f);
            });
        }
    }

    private void OpenThisDoor()
    {
        controller.CompleteLevel();
    }
}
