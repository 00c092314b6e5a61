/*
 * Shared base for the level's locks. Clicking the lock while its own key is selected in the
 * inventory animates the key into the keyhole, plays the unlock sound, uses the key and raises
 * onOpen. Each subclass subscribes to onOpen in Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level063Lock : MonoBehaviour, IPointerClickHandler
{
    public Entity keyEntity;
    public float rotateAngle;
    public Vector3 endPosition;
    public TutorialStar star;

    public delegate void OnOpen();
    public event OnOpen onOpen;

    public void OnPointerClick(PointerEventData eventData)
    {
        var selectedCell = InventoryController.Instance.GetSelectedCell();
        if (selectedCell != null && selectedCell.GetEntity().Equals(keyEntity))
        {
            // Turning the collider off first blocks repeat clicks while the 0.8 s key animation
            // runs.
            GetComponent<Collider2D>().enabled = false;
            // The scale overshoots to 150 over 0.5 s and settles to 90 over 0.3 s. That lines up
            // with the 0.8 s rotate and move.
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(
                () =>
                {
                    keyEntity.transform.DOScale(90, 0.3f);
                });
            keyEntity.transform.DORotate(new Vector3(0, 0, rotateAngle), 0.8f);
            keyEntity.transform.DOMove(endPosition, 0.8f).OnComplete(
                () =>
                {
                    AudioManager.Instance.PlaySound("Unlock");
                    keyEntity.Use();
                    // onOpen is raised directly, so a subclass must have subscribed in Start
                    // before the key's move completes.
                    onOpen();
                });
        }
    }
}
