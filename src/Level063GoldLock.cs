/*
 * Runs the gold lock and its exit. It shows two tutorial stars at start, and picking up the key
 * completes one of them. Opening the lock completes the other star, fades the lock and, 0.3 s
 * later, raises the door and completes the level.
 */
using DG.Tweening;
using UnityEngine;

public class Level063GoldLock : Level063Lock
{
    public SpriteRenderer locker;
    public LocationController controller;
    public Transform door;
    public TutorialStar starGoldLock;

    private void Start()
    {
        starGoldLock.StartShow();
        star.StartShow();

        keyEntity.onPickup += () => star.Complete();

        onOpen += () =>
        {
            starGoldLock.Complete();
            locker.DOFade(0, 0.5f);
            locker.GetComponent<Collider2D>().enabled = false;
            // Invoke looks up OpenDoor by its string name, so renaming the method would silently
            // stop the door from opening.
            Invoke("OpenDoor", 0.3f);
        };
    }

    private void OpenDoor()
    {
        AudioManager.Instance.PlaySound("OpeningShutters");

        door.DOLocalMoveY(3.7f, 1).OnComplete(() => controller.CompleteLevel());
        this.enabled = false;
    }
}
