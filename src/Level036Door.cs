/*
 * Starts the door puzzle: one tap completes the tutorial star, disables its own collider, slides
 * the field up, and only when that slide ends enables the hide button and shows a drag hint.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level036Door : MonoBehaviour, IPointerClickHandler
{
    public Transform field;
    public Collider2D hideBtn;
    public Transform[] points;
    public TutorialStar star;

    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        star.Complete();
        GetComponent<Collider2D>().enabled = false;
        AudioManager.Instance.PlaySound("Beep");
        field.DOLocalMoveY(1.2f, 1f).OnComplete(() =>
        {
            hideBtn.enabled = true;
            TutorialController.Instance.Drag(points[0].position, points[1].position);
        });
    }
}
