/*
 * Opens a door with a card. Clicking this lock with the card selected slides the card through the
 * code lock and consumes it, then raises the door and completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level077Lock : MonoBehaviour, IPointerClickHandler
{

    public LocationController controller;
    public Entity cardEntity;
    public Transform codeLock;
    public Transform door;
    public TutorialStar starLock;
    private void Start()
    {
        starLock.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(cardEntity))
        {
            // The collider goes off first, so the sequence can start only once.
            GetComponent<Collider2D>().enabled = false;
            starLock.Complete();
            cardEntity.transform.DOScale(150, 0.5f).OnComplete(delegate () { cardEntity.transform.DOScale(100, 0.3f); });
            cardEntity.transform.DORotate(new Vector3(0, 0, 47), 0.8f);
            cardEntity.transform.DOMove(new Vector2(codeLock.transform.position.x + 0.1f, codeLock.transform.position.y + 0.4f), 0.8f).OnComplete(delegate ()
            {
                AudioManager.Instance.PlaySound("DragPaper");

                // After a 0.2-second pause, the card slides from 0.4 above the lock to 0.4 below
                // it over 0.8 seconds.
                cardEntity.transform.DOMoveY(codeLock.transform.position.y - 0.4f, 0.8f)
                    .SetDelay(0.2f)
                    .OnComplete(delegate () {
                    AudioManager.Instance.PlaySound("Beep");
                    cardEntity.Use();
                    // Invoke finds the method by its name string, so renaming OpenThisDoor means
                    // changing this string too; the method runs 0.3 seconds later.
                    Invoke("OpenThisDoor", 0.3f);
                });
            });
        }
    }

    private void OpenThisDoor()
    {
        door.transform.DOLocalMoveY(4, 1)
                    .SetDelay(0.5f)
                    .OnStart(delegate () {
                        AudioManager.Instance.PlaySound("OpeningShutters");
                    })
                    .OnComplete(delegate () {
                        controller.CompleteLevel();
                    });
    }
}
