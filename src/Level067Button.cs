/*
 * Door button that needs acid first. Clicking with the acid glove selected plays a press
 * animation, spills acid on the door, fades the panel, uses up the glove and arms the button. A
 * later click without the glove, once armed, completes the star, opens the door and then completes
 * the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level067Button : MonoBehaviour, IPointerClickHandler
{
    public Entity gloveWithAcid;
    public SpriteRenderer acidOnDoor;
    public SpriteRenderer panel;
    public Transform door;
    public LocationController controller;
    public TutorialStar starButton;

    /// <summary>
    /// Set only at the very end of the glove animation, so earlier plain clicks do nothing.
    /// </summary>
    private bool isActive;

    private void Start()
    {
        starButton.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
        if (selectedCell != null && selectedCell.GetEntity().Equals(gloveWithAcid))
        {
            AudioManager.Instance.PlaySound("Tap");

            // The glove grows to 150, settles at 80, and moves onto the button. It then dips 0.2
            // below it and rises 0.2 above it, like a press.
            gloveWithAcid.transform.DOScale(150, 0.5f).OnComplete(
                () =>
                {
                    gloveWithAcid.transform.DOScale(80, 0.3f);
                });
            gloveWithAcid.transform.DORotate(new Vector3(0, 0, 0), 0.8f);
            gloveWithAcid.transform.DOMove(new Vector2(transform.position.x, transform.position.y), 0.8f).OnComplete(
                () =>
                {
                    gloveWithAcid.transform.DOMove(new Vector2(transform.position.x, transform.position.y - 0.2f), 0.4f).OnComplete(
                        () =>
                        {
                            gloveWithAcid.transform.DOMove(new Vector2(transform.position.x, transform.position.y + 0.2f), 0.4f).OnComplete(
                                () =>
                                {
                                    gloveWithAcid.Use();
                                    isActive = true;
                                    panel.DOFade(0, 1);
                                });
                            // The acid fade and steam sound start when the dip ends, while the
                            // glove moves back up.
                            acidOnDoor.DOFade(1, 1);
                            AudioManager.Instance.PlaySound("Steam");
                        });
                });
        }
        else if (isActive)
        {
            // The door waits 0.5 s, then rises to local y 4 over 1 s. The level completes when it
            // arrives.
            starButton.Complete();
            AudioManager.Instance.PlaySound("Beep");
            GetComponent<Collider2D>().enabled = false;
            door.DOLocalMoveY(4, 1).SetDelay(0.5f).OnStart(() =>
            {
                AudioManager.Instance.PlaySound("OpeningShutters");
            })
            .OnComplete(() => controller.CompleteLevel());
            this.enabled = false;
        }
    }
}
