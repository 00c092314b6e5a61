using DG.Tweening;
using UnityEngine;

/// <summary>
/// A hint star: StartShow fades it in and pulses it, Complete hides it for good. Both are safe to
/// repeat, and StartShow may run from other objects' Awake, before this one's.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class TutorialStar : MonoBehaviour
{
    private bool isShown;
    private bool isCompleted;

    public void StartShow()
    {
        if (isShown || isCompleted)
        {
            return;
        }
        isShown = true;
        GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
        transform.DOScale(transform.localScale * 1.2f, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }

    public void Complete()
    {
        if (isCompleted)
        {
            return;
        }
        isCompleted = true;
        transform.DOKill();
        GetComponent<SpriteRenderer>().DOKill();
        GetComponent<SpriteRenderer>().DOFade(0, 0.3f).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
}
