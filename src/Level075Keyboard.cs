/*
 * Shows its star on Awake and completes it on a correct password, before the base handling runs.
 */
using DG.Tweening;
using UnityEngine;

public class Level075Keyboard : Keyboard
{
    public TutorialStar starKeyboard;
    private void Awake()
    {
        starKeyboard.StartShow();        
    }

    public override void OnCorrectPassword()
    {
        starKeyboard.Complete();
        base.OnCorrectPassword();
    }
}
