/*
 * Shows and hides the bolts field, and reveals the controller once the field is dismissed. A click
 * enlarges the field into view. HideField, called when all bolts are out, shrinks it back toward
 * the box, deactivates it and fades in the opened box and the controller.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level098Button : MonoBehaviour, IPointerClickHandler {
    public Transform field;
    public SpriteRenderer openedControllerBox;
    public SpriteRenderer controller;
    public TutorialStar starController;

    void Start()
    {
        starController.StartShow();
    }

    public void ShowField()
    {
        AudioManager.Instance.PlaySound("DragPaper");
        GetComponent<Collider2D>().enabled = false;
        field.gameObject.SetActive(true);
        field.DOScale(1, 0.5f);
        field.DOLocalMove(new Vector3(0, 1.7f, -0.1f), 0.5f);
    }

    public void HideField()
    {
        AudioManager.Instance.PlaySound("DragPaper");
        field.DOScale(new Vector3(0.15f, 0.18f, 1), 0.5f);
        field.DOLocalMove(new Vector3(-1.6f, 1.12f, -0.1f), 0.5f).OnComplete(delegate {
            field.gameObject.SetActive(false);
            openedControllerBox.DOFade(1, 0.5f);
            controller.DOFade(1, 0.5f).OnComplete(delegate {
                // The controller can be dragged only after it has fully faded in.
                controller.GetComponent<Collider2D>().enabled = true;
            });
        });
        enabled = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ShowField();
    }
}
