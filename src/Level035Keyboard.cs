/*
 * Keyboard puzzle that runs the base correct-password handling first, then completes all its
 * stars, disables btnController and fades out the hidden items. This override does not call
 * CompleteLevel itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level035Keyboard : Keyboard, IPointerClickHandler
{
    public Collider2D btnController;
    public SpriteRenderer[] hiddeItems;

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
        // The base handling runs before the stars, the button collider and the fades here.
        base.OnCorrectPassword();
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].Complete();
        }
        btnController.enabled = false;
        for (int i = 0; i < hiddeItems.Length; i++)
        {
            hiddeItems[i].DOFade(0f, 0.8f);
        }
        enabled = false;
    }
}
