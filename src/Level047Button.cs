/*
 * Single-use button that completes its star and switches to the pressed sprite. It lifts the door
 * to local y 3.9 over one second, then completes the level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level047Button : MonoBehaviour, IPointerClickHandler
{
    public Transform door;
    public LocationController controller;
    public Sprite activeBtn;
    public TutorialStar starButton;

    public void OnPointerClick(PointerEventData eventData)
    {
        starButton.Complete();
        AudioManager.Instance.PlaySound("Tap");
        GetComponent<SpriteRenderer>().sprite = activeBtn;
        AudioManager.Instance.PlaySound("OpeningShutters");
        door.DOLocalMoveY(3.9f, 1f).OnComplete(() =>
        {
            controller.CompleteLevel();
        });
        // Later clicks are ignored, so completion is requested once.
        this.enabled = false;
    }
}
