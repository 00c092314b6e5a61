/*
 * One of the locks watched by a Level091LocksController. A click slides lockPart open and has the
 * controller recheck all locks at once. 0.7 s after the slide finishes, the lock closes again
 * unless the controller has completed, so every lock must be open at the same moment.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level091Lock : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer lockPart;
    public SpriteRenderer cylinder;
    public bool IsOpenLock { get; private set; }
    public Level091LocksController locksController;
    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!IsOpenLock)
        {
            star.Complete();

            IsOpenLock = true;
            AudioManager.Instance.PlaySound("Tap");
            lockPart.transform.DOLocalMoveX(0.3f, 0.2f).OnComplete(() =>
            {
                Invoke("CloseLock", 0.7f);
            });

            // Called immediately, while IsOpenLock is already true, so the final lock counts
            // without waiting for its slide.
            locksController.CheckLocks();
        }        
    }

    void CloseLock()
    {
        if (!locksController.IsComplete)
        {
            AudioManager.Instance.PlaySound("Tap");
            lockPart.transform.DOLocalMoveX(0, 0.2f).OnComplete(() =>
            {
                // Reset only after the slide back ends, so a click during the close is ignored.
                IsOpenLock = false;
            });
        }
    }
}
