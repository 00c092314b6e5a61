/*
 * Opens the cell field on a click and enables its colliders once the enlarge animation ends.
 * HideField hides this button, switches the colliders off, shrinks and deactivates the field and
 * then completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level100Button : MonoBehaviour, IPointerClickHandler {
    public Level100CellController cellController;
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
        cellController.gameObject.SetActive(true);
        // The button's own collider goes off so the open field can't be reopened.
        GetComponent<Collider2D>().enabled = false;
        cellController.transform.DOScale(1, 0.5f).OnComplete(delegate {
            cellController.SwitchColliders(true);
        });
    }

    public void HideField()
    {
        gameObject.SetActive(false);
        AudioManager.Instance.PlaySound("DragPaper");
        cellController.SwitchColliders(false);
        cellController.transform.DOScale(0.25f, 0.5f).OnComplete(delegate
        {
            cellController.gameObject.SetActive(false);
            controller.CompleteLevel();
        });
    }
}
