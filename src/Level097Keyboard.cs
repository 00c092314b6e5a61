using DG.Tweening;
using UnityEngine;

/// <summary>
/// Password pad that stays usable until the projector reveals the code and it is entered.
/// </summary>
public class Level097Keyboard : Keyboard
{
    public Animator numbers;
    public Collider2D projector;
    public Collider2D window;
    public SpriteRenderer darkDoor;
    public TutorialStar starKeyboard;
    public TutorialStar starProjector;

    /// <summary>
    /// Gets a value indicating whether this instance is complete.
    /// </summary>
    /// <value><c>true</c> if this instance is complete; otherwise, <c>false</c>.</value>
    public bool IsComplete { get; private set; }

    void Awake()
    {
        starKeyboard.StartShow();
        starProjector.StartShow();
    }

    /// <summary>
    /// Raises the correct password event.
    /// </summary>
    public override void OnCorrectPassword()
    {
        starKeyboard.Complete();
        starProjector.Complete();
        // Set before the rest so the projector's delayed re-enable sees the puzzle as done.
        IsComplete = true;
        numbers.Stop();
        numbers.gameObject.SetActive(false);

        projector.enabled = false;
        window.enabled = false;
        // Projector, window and pad colliders all go off so nothing in the room reacts after
        // success.
        GetComponent<Collider2D>().enabled = false;

        darkDoor.DOFade(0, 0.8f);
        base.OnCorrectPassword();
        // Disabling the component stops further input handling by this keyboard.
        enabled = false;
    }
}
