/*
 * On a correct password, completes every tutorial star and turns off its collider. It then slides
 * the door up and completes the level when the slide ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level046Keyboard : Keyboard, IPointerClickHandler
{
    public Transform door;
    public TutorialStar[] stars;

    private void Awake()
    {
        for (int i = 0; i < stars.Length; i++)
            stars[i].StartShow();
    }

    /// <summary>
    /// The base handler is not called here.
    /// </summary>
    public override void OnCorrectPassword()
    {
        for(int i = 0; i < stars.Length; i++)
            stars[i].Complete();
        GetComponent<Collider2D>().enabled = false;
        AudioManager.Instance.PlaySound("OpeningShutters");
        door.transform.DOLocalMoveY(4f, 1f).OnComplete(() => {
            controller.CompleteLevel();
            });
        // Turned off at once, while the door is still moving.
        this.enabled = false;
    }
}
