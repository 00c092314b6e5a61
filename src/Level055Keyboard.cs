/*
 * Adds a tutorial star and a fading tip to the base keyboard, and finishes both before the base
 * handles a correct password.
 */
using UnityEngine;
using DG.Tweening.Plugins;
using DG.Tweening;

public class Level055Keyboard : Keyboard
{
    public SpriteRenderer tip;
    public TutorialStar star;

    private void Awake()
    {
        star.StartShow();
    }

    public override void OnCorrectPassword()
    {
        star.Complete();
        tip.DOFade(0f, 0.8f);

        base.OnCorrectPassword();
    }
}
