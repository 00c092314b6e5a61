/*
 * Shows a tutorial star on wake and completes it after the base correct-password handling.
 */
using UnityEngine;

public class Level045Keyboard : Keyboard
{
    public TutorialStar starKeyboard;

    private void Awake()
    {
        starKeyboard.StartShow();
    }

    public override void OnCorrectPassword()
    {
        base.OnCorrectPassword();
        starKeyboard.Complete();
    }
}
