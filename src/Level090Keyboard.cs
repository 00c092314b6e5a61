/*
 * Keyboard variant that shows its tutorial star on Awake and completes it before the base
 * correct-password handling runs.
 */
using UnityEngine;

public class Level090Keyboard : Keyboard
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
