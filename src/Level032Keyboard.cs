/*
 * Keyboard puzzle whose correct password fades out the hidden items over 0.8 seconds. It completes
 * the level at once, without waiting for the fade to finish.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level032Keyboard : Keyboard, IPointerClickHandler
{
    public Collider2D btnController;
    public SpriteRenderer[] hiddeItems;

    public TutorialStar starKeyboard;

    private void Awake()
    {
        starKeyboard.StartShow();
    }

    public override void OnCorrectPassword()
    {
        starKeyboard.Complete();
        btnController.enabled = false;
        for (int i = 0; i < hiddeItems.Length; i++)
        {
            hiddeItems[i].DOFade(0f, 0.8f);
        }
        controller.CompleteLevel();
        enabled = false;
    }
}
