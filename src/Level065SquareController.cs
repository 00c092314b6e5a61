/*
 * Rechecks the tiles after every click. When all tiles match their target states, it schedules the
 * finish 0.3 s later. The finish disables the tile colliders, fades the tiles and the field out,
 * and completes the level.
 */
using DG.Tweening;
using UnityEngine;

public class Level065SquareController : MonoBehaviour
{
    public Level065Square[] squares;
    public LocationController controller;
    public SpriteRenderer field;

    public void CheckSquares()
    {
        // Cancelling any pending finish first means a click that breaks the pattern during the 0.3
        // s delay stops it.
        CancelInvoke("OpenDoor");
        for (int i = 0; i < squares.Length; i++)
        {
            if (!squares[i].IsValidState())
            {
                // The first mismatch ends the scan. The finish is scheduled only when the last
                // index passes, so an empty array never schedules it.
                break;
            }
            else
            {
                if (i == squares.Length - 1)
                {
                    Invoke("OpenDoor", 0.3f);
                }
            }
        }
    }

    private void OpenDoor()
    {
        for (int i = 0; i < squares.Length; i++)
        {
            squares[i].GetComponent<Collider2D>().enabled = false;
            squares[i].GetComponent<SpriteRenderer>().DOFade(0, 0.6f);
        }
        field.DOFade(0, 0.8f);

        controller.CompleteLevel();
        this.enabled = false;
    }
}
