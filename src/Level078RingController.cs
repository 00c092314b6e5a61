/*
 * Checks whether every ring is in its valid state and, if so, ends the puzzle and completes the
 * level one second later.
 */
using DG.Tweening;
using UnityEngine;

public class Level078RingController : MonoBehaviour {

    public Level078Ring[] rings;
    public LocationController controller;
    public bool IsEnd { get; private set; }

    public void CheckRings()
    {
        for (int i = 0; i < rings.Length; i++)
        {
            if (!rings[i].IsValidState())
            {
                break;
            }
            else
            {
                // This is reached only when no ring failed before the last index, so an empty
                // array does nothing. IsEnd blocks further ring clicks during the one-second wait.
                if (i == rings.Length - 1)
                {
                    IsEnd = true;
                    Invoke("OpenDoor", 1f);
                }
            }
        }
    }

    private void OpenDoor()
    {
        for (int i = 0; i < rings.Length; i++)
        {
            rings[i].GetComponent<Collider2D>().enabled = false;
            rings[i].GetComponent<SpriteRenderer>().DOFade(0, 0.8f);
        }
        controller.CompleteLevel();
    }
}
