/*
 * A Keyboard subclass for the door code. The correct password completes the star, turns off the
 * fragment field's collider, raises the door to 3.7 and completes the level when the raise ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level043Keyboard : Keyboard, IPointerClickHandler {

    public Collider2D fragments;
    public Transform door;
    public TutorialStar starKeyboard;

    void Awake()
    {
        starKeyboard.StartShow();
    }

    public override void OnCorrectPassword()
    {
        starKeyboard.Complete();
        fragments.enabled = false;
        AudioManager.Instance.PlaySound("OpeningShutters");
        door.DOLocalMoveY(3.7f, 1).OnComplete(() =>
        {
            controller.CompleteLevel();
        });
        // Disabling the component after success stops the keyboard from handling further input
        // through it.
        enabled = false;
    }
}
