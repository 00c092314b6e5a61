/*
 * Runs the silver lock's opening. When the key opens the lock, it fades out the lock and the ambry
 * sprite and fades in the next key. The next key becomes clickable, and completes this star on
 * pickup, only once that fade ends.
 */
using DG.Tweening;
using UnityEngine;

public class Level063SilverLock : Level063Lock
{
    public SpriteRenderer locker;
    public SpriteRenderer ambry;
    public SpriteRenderer nextKey;

    private void Start()
    {
        star.StartShow();

        onOpen += () =>
        {
            locker.DOFade(0, 0.5f);
            locker.GetComponent<Collider2D>().enabled = false;

            ambry.DOFade(0, 0.5f);

            nextKey.DOFade(1, 0.5f).OnComplete(() =>
            {
                nextKey.GetComponent<Collider2D>().enabled = true;
                nextKey.GetComponent<Entity>().onPickup += () => star.Complete();
            });
        };
    }
}
