/*
 * Plays one looping hint animation on the hand sprite at a time. Each gesture method builds a key
 * from its kind and arguments and hands it to Begin, which resets the hand, places it and fades it
 * in, and only then does the method start an endless DOTween loop. Since the key contains the
 * positions or angle, repeating a call with the same arguments leaves the running loop alone,
 * while any changed argument restarts it.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The hint hand: shows a gesture until Reset. Asking again for the gesture being shown does not
/// restart it.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public static TutorialController Instance { get; private set; }

    public SpriteRenderer hand;

    private string gesture;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void Tap(Vector3 position)
    {
        if (Begin("Tap" + position, position))
        {
            // Begin has just reset the scale to one, so this pulses between 1 and 0.8.
            hand.transform.DOScale(hand.transform.localScale * 0.8f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }
    }

    public void Drag(Vector3 from, Vector3 to)
    {
        if (Begin("Drag" + from + to, from))
        {
            hand.transform.DOMove(to, 1f).SetLoops(-1, LoopType.Restart);
        }
    }

    public void Scrub(Vector3 from, Vector3 to, float seconds)
    {
        if (Begin("Scrub" + from + to, from))
        {
            hand.transform.DOMove(to, seconds).SetLoops(-1, LoopType.Yoyo);
        }
    }

    public void Shake()
    {
        if (Begin("Shake", Vector3.zero))
        {
            hand.transform.DORotate(new Vector3(0, 0, 30), 0.2f).SetLoops(-1, LoopType.Yoyo);
        }
    }

    public void Till(float angle)
    {
        if (Begin("Till" + angle, Vector3.zero))
        {
            hand.transform.DORotate(new Vector3(0, 0, angle), 1f).SetLoops(-1, LoopType.Restart);
        }
    }

    public void Reset()
    {
        // Clearing the key lets the next Begin start even the same gesture again.
        gesture = null;
        // Tweens are killed on both the transform (move, scale, rotate) and the renderer (fade),
        // so nothing from the old gesture keeps running.
        hand.transform.DOKill();
        hand.DOKill();
        // Rotation and scale go back to neutral so the next gesture's tween starts from them and
        // not from a midway value.
        hand.transform.localEulerAngles = Vector3.zero;
        hand.transform.localScale = Vector3.one;
        hand.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the hand at the gesture's start, unless that gesture is already shown.
    /// </summary>
    private bool Begin(string newGesture, Vector3 position)
    {
        if (gesture == newGesture)
        {
            return false;
        }
        Reset();
        gesture = newGesture;
        hand.transform.position = position;
        hand.gameObject.SetActive(true);
        // The hand starts fully transparent and reaches full opacity after 0.3 seconds.
        hand.color = new Color(1, 1, 1, 0);
        hand.DOFade(1, 0.3f);
        return true;
    }
}
