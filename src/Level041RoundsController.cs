/*
 * Opens the door once every round has been clicked, which it reads from each Level041Round being
 * disabled. Opening fades the rounds and the red line, raises the door after 0.6 s and completes
 * the level when the raise ends.
 */
using UnityEngine;
using DG.Tweening;

public class Level041RoundsController : MonoBehaviour {

	public Level041Round[] rounds;
    public LocationController controller;
    public Transform door;

    public SpriteRenderer redLine;

	public void CheckRounds()
    {
        for (int i = 0; i < rounds.Length; i++)
        {
            if (rounds[i].enabled)
            {
                break;
            }
            else if(i == rounds.Length - 1 && enabled)
            {
                OpenDoor();
            }
        }
    }

    private void OpenDoor()
    {
        for (int i = 0; i < rounds.Length; i++)
        {
            rounds[i].GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
        }
        redLine.DOFade(0, 0.5f);
        door.DOLocalMoveY(3.5f, 1).SetDelay(0.6f).OnComplete(() => {
            controller.CompleteLevel();
        }).OnStart(()=> 
        {
            AudioManager.Instance.PlaySound("OpeningShutters");
        });
        // Disabling the controller makes later checks skip OpenDoor, so the door opens once.
        enabled = false;
    }
}
