/*
 * Coordinates the ring puzzle. It gives rings the part at the centre slot and tracks whether a
 * rotation is under way. After each rotation it checks that both rings are back at zero angle and
 * every part is in place. Once solved, it disables ring clicks. After 0.5 s it fades the
 * decorations, completes all stars and raises the door, and the level completes when the door
 * arrives.
 */
using DG.Tweening;
using UnityEngine;

public class Level066CircleController : MonoBehaviour
{
    public Level066Part[] parts;
    public Transform[] circles;
    public SpriteRenderer[] hideElements;
    public Transform door;
    public LocationController controller;
    public TutorialStar[] stars;

    /// <summary>
    /// Set by GetCenterPart and cleared by Level066Circle after its rotation ends, which blocks
    /// overlapping clicks.
    /// </summary>
    public bool IsMoving { get; set; }

    private void Start()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].StartShow();
        }
    }

    public Transform GetCenterPart()
    {
        IsMoving = true;
        for (int i = 0; i < parts.Length; i++)
        {
            // The centre slot is the world point (0, 1.21). A part within 0.2 of it counts, and
            // the first match in array order is returned.
            if (Vector2.Distance(parts[i].transform.position, new Vector2(0, 1.21f)) < 0.2f)
            {
                return parts[i].transform;
            }
        }
        return null;
    }

    public void CheckPuzzle()
    {
        // eulerAngles.z runs from 0 to 360, so this two-sided test treats angles within 5° of
        // zero, such as 358 or 3, as unrotated. Only circles[0] and circles[1] are tested.
        if (circles[0].transform.eulerAngles.z < 5 || circles[0].transform.eulerAngles.z > 355)
        {
            if (circles[1].transform.eulerAngles.z < 5 || circles[1].transform.eulerAngles.z > 355)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    // The success branch runs only when the loop reaches the last part without
                    // finding a mismatch.
                    if (!parts[i].IsValidPos())
                    {
                        break;
                    }
                    else
                    {
                        if (i == parts.Length - 1)
                        {
                            AudioManager.Instance.PlaySound("Spell");

                            for (int j = 0; j < circles.Length; j++)
                            {
                                circles[j].GetComponent<Collider2D>().enabled = false;
                            }
                            Invoke("OpenDoor", 0.5f);
                        }
                    }
                }
            }
        }
    }

    private void OpenDoor()
    {
        for (int i = 0; i < hideElements.Length; i++)
        {
            hideElements[i].DOFade(0, 1);
        }

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].Complete();
        }

        // The door waits 1 s while the 1 s fades play, then rises to local y 4 over 1 s.
        door.DOLocalMoveY(4, 1).SetDelay(1).OnStart(() =>
        {
            AudioManager.Instance.PlaySound("OpeningShutters");
        }).OnComplete(() =>
        {
            controller.CompleteLevel();
        });

        this.enabled = false;
    }
}
