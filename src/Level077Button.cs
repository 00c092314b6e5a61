/*
 * Holding this button marks it pressed, turns its arrow to 58 degrees and asks the controller to
 * check. Releasing it clears the flag and turns the arrow back to 120. Because checking runs only
 * on press, the buttons must be held together.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level077Button : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool IsPressed;
    public Transform arrow;
    public Level077ButtonsController btnController;
    public TutorialStar star;
    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        IsPressed = true;
        arrow.DORotate(new Vector3(0, 0, 58), 0.5f);
        btnController.CheckButtons();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        IsPressed = false;
        arrow.DORotate(new Vector3(0, 0, 120), 0.5f);
    }
}
