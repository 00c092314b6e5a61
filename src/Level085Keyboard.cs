/*
 * Keyboard variant that shows a tutorial star on Awake and, on a correct password, fades the tip,
 * completes the star, runs the base handling and disables itself.
 */
using UnityEngine;
using DG.Tweening;

public class Level085Keyboard : Keyboard
{
    public SpriteRenderer tip;
    public TutorialStar star;

    private void Awake()
    {
        star.StartShow();
    }

    public override void OnCorrectPassword()
    {
        tip.DOFade(0, 0.8f);
        star.Complete();
        base.OnCorrectPassword();
        this.enabled = false;
    }
}
