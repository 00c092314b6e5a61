/*
 * Runs the bronze lock's opening. It shows its tutorial star at start. When the key opens the
 * lock, it fades out the lock and the closed box and fades in the opened box and the next key.
 */
using DG.Tweening;
using UnityEngine;

public class Level063BronzeLock : Level063Lock
{
    public SpriteRenderer locker;
    public SpriteRenderer closedBox;
    public SpriteRenderer openedBox;
    public SpriteRenderer nextKey;

    private void Start()
    {
        star.StartShow();

        onOpen += () =>
        {
            locker.DOFade(0, 0.5f);
            locker.GetComponent<Collider2D>().enabled = false;

            closedBox.DOFade(0, 0.5f);
            openedBox.DOFade(1, 0.5f);

            // The next key's collider is enabled only after its fade-in ends. Picking that key up
            // is what completes this lock's star.
            nextKey.DOFade(1, 0.5f).OnComplete(() =>
            {
                nextKey.GetComponent<Collider2D>().enabled = true;
                nextKey.GetComponent<Entity>().onPickup += () => star.Complete();
            });
        };
    }
}
