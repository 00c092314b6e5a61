/*
 * Keyboard puzzle that, on the correct password, completes all its stars, disables btnController
 * and raises the door to local y 3.5 over one second. The level is completed only after the door
 * finishes moving. Base OnCorrectPassword is not called here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level031Keyboard : Keyboard, IPointerClickHandler
{
    public Collider2D btnController;
    public Transform door;

    public TutorialStar[] stars;

    private void Awake()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].StartShow();
        }
    }

    public override void OnCorrectPassword()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].Complete();
        }
        btnController.enabled = false;
        AudioManager.Instance.PlaySound("OpeningShutters");
        door.DOLocalMoveY(3.5f, 1f).OnComplete(() => {
            controller.CompleteLevel();
        });
        enabled = false;
    }
}
