/*
 * Opens the door when every button reports its valid state, first disabling all button colliders;
 * the door rises after 0.5 s and the level completes when it stops.
 */
using UnityEngine;
using DG.Tweening;

public class Level087ButtonController : MonoBehaviour
{
    public Level087Button[] buttons;
    public Transform door;
    public LocationController controller;

    public void CheckButtons()
    {
        // With an empty array the loop never runs and the door never opens.
        for (int i = 0; i < buttons.Length; i++)
        {
            if (!buttons[i].IsValid())
                break;

            if (i == buttons.Length - 1)
            {
                for (int j = 0; j < buttons.Length; j++)
                    buttons[j].GetComponent<Collider2D>().enabled = false;

                door.DOLocalMoveY(4f, 1f).SetDelay(0.5f).OnStart(() => {
                    AudioManager.Instance.PlaySound("OpeningShutters");
                }).OnComplete(() => {
                    controller.CompleteLevel();
                });
                this.enabled = false;
            }
        }
    }
}
