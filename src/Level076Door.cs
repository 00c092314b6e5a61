/*
 * Opens the door with a key from the inventory and finishes the level once the door has slid up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level076Door : MonoBehaviour, IPointerClickHandler {

    public Entity keyEntity;
    public LocationController controller;
    public Transform door;


    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            // Turned off at once, so a second click during the animation does not start the
            // sequence again.
            this.enabled = false;
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(delegate () { keyEntity.transform.DOScale(100, 0.3f); });
            keyEntity.transform.DORotate(new Vector3(0, 0, 110), 0.8f);
            // The key flies to 0.2 left of and below this object while turning to 110 degrees; the
            // Vector2 target puts it at z 0. On arrival the key is used, then the door waits one
            // second and moves to local y 4 over one second. The shutter sound plays as that tween
            // starts, and CompleteLevel runs when it ends.
            keyEntity.transform.DOMove(new Vector2(transform.position.x - 0.2f, transform.position.y - 0.2f), 0.8f).OnComplete(delegate ()
            {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                door.transform.DOLocalMoveY(4, 1)
                    .SetDelay(1f)
                    .OnStart(delegate () {
                        AudioManager.Instance.PlaySound("OpeningShutters");
                    })
                    .OnComplete(delegate () {
                        controller.CompleteLevel();
                    });
            });
        }
    }
}
