/*
 * Opens the door and completes the level once every Level091Lock in locks reports open. Each lock
 * calls CheckLocks when it is clicked open.
 */
using DG.Tweening;
using UnityEngine;

public class Level091LocksController : MonoBehaviour
{
    public Level091Lock[] locks;
    public bool IsComplete { get; private set; }
    public Transform door;
    public LocationController controller;
    
    /// <summary>
    /// Breaks at the first closed lock, so only reaching the last index means that every lock is
    /// open. An empty array does nothing.
    /// </summary>
    public void CheckLocks()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            if (!locks[i].IsOpenLock)
            {
                break;
            }

            if (i == locks.Length - 1)
            {
                // Set before the door opens, so CloseLock calls that are already queued leave the
                // locks open.
                IsComplete = true;
                OpenDoor();
            }
        }
    }

    void OpenDoor()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].lockPart.DOFade(0, 0.5f);
            locks[i].cylinder.DOFade(0, 0.5f);
        }

        // The 0.8 s delay lets the 0.5 s lock fades finish first. The level completes when the
        // door stops at local y 3.5.
        door.transform.DOLocalMoveY(3.5f, 1f).SetDelay(0.8f).OnStart(() => 
        {
            AudioManager.Instance.PlaySound("OpeningShutters");
        }).OnComplete(() => 
        {
            controller.CompleteLevel();
        });
    }
}
