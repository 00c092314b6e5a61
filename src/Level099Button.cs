/*
 * Opens and closes the sliding-tile field. A click enlarges the field and, once the scale ends,
 * enables the reset button and the collider of each tile in a cell. HideField, called when the
 * puzzle is solved, first disables them and then shrinks and deactivates the field. It then raises
 * the door after a one-second delay and completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level099Button : MonoBehaviour, IPointerClickHandler
{
    public Transform field;
    public Transform door;
    public Level099CellController cellController;
    public LocationController controller;
    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        star.Complete();
        AudioManager.Instance.PlaySound("DragPaper");
        field.gameObject.SetActive(true);
        GetComponent<Collider2D>().enabled = false;
        field.DOScale(1, 0.5f).OnComplete(delegate
        {
           cellController.reset.GetComponent<Collider2D>().enabled = true;
            for (int i = 0; i < cellController.cells.Length; i++)
            {
                // Cells with no tile are the gap and have nothing to enable.
                if(cellController.cells[i].currentPart != null)
                {
                    cellController.cells[i].currentPart.GetComponent<Collider2D>().enabled = true;
                }
            }
        });
    }

    public void HideField()
    {
        AudioManager.Instance.PlaySound("DragPaper");
        // Colliders are switched off before the shrink, so tiles can't be moved while the field
        // animates away.
        cellController.reset.GetComponent<Collider2D>().enabled = false;
        for (int i = 0; i < cellController.cells.Length; i++)
        {
            if (cellController.cells[i].currentPart != null)
            {
                cellController.cells[i].currentPart.GetComponent<Collider2D>().enabled = false;
            }
        }
        field.DOScale(0.19f, 0.5f).OnComplete(delegate
        {
            field.gameObject.SetActive(false);
            door.DOLocalMoveY(4, 1).SetDelay(1).OnStart(delegate {
                AudioManager.Instance.PlaySound("OpeningShutters");
            }).OnComplete(delegate
            {
                controller.CompleteLevel();
            });
        });
    }
}
