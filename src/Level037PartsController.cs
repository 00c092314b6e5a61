/*
 * Coordinates the sliding puzzle: parts ask GetPart whether a neighbour blocks their next step,
 * ShowField slides the board in and only then enables swiping, and HideField slides it out, raises
 * the door and completes the level.
 */
using DG.Tweening;
using UnityEngine;

public class Level037PartsController : MonoBehaviour
{
    public Level037Part[] parts;
    public bool isActive;
    public Collider2D button;
    public LocationController controller;
    public Transform door;

    /// <summary>
    /// Returns the first other part on the requested side (isUnder means left for horizontal movers
    /// and below for vertical ones) with a border point that is within 0.1 of the mover's centre
    /// across the axis and within 0.8 of the given border point. Example: a horizontal mover
    /// centred at y 1, with its right border at (0.5, 1), is blocked by a part centred at x 1.2
    /// whose border point sits at (1.0, 1.05): 0.05 is under 0.1, and the distance of about 0.5 is
    /// under 0.8.
    /// </summary>
    public Level037Part GetPart(Transform borderPoint, bool isHorizontal, Level037Part part, bool isUnder)
    {
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i] != null)
            {
                for (int j = 0; j < parts[i].borderPoints.Length; j++)
                {
                    // isHorizontal describes the moving part, so the test runs along x for
                    // horizontal movers and along y for vertical ones.
                    if (parts[i] != part && isHorizontal)
                    {
                        if (isUnder)
                        {
                            if (parts[i].transform.position.x < borderPoint.position.x)
                            {
                                if (Mathf.Abs(parts[i].borderPoints[j].position.y - part.transform.position.y) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.8f)
                                {
                                    return parts[i];
                                }
                            }
                        }
                        else
                        {
                            if (parts[i].transform.position.x > borderPoint.position.x)
                            {
                                if (Mathf.Abs(parts[i].borderPoints[j].position.y - part.transform.position.y) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.8f)
                                {
                                    return parts[i];
                                }
                            }
                        }
                    }
                    else if (parts[i] != part && !isHorizontal)
                    {
                        if (isUnder)
                        {
                            if (parts[i].transform.position.y < borderPoint.position.y)
                            {
                                if (Mathf.Abs(parts[i].borderPoints[j].position.x - part.transform.position.x) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.8f)
                                {
                                    return parts[i];
                                }
                            }
                        }
                        else
                        {
                            if (parts[i].transform.position.y > borderPoint.position.y)
                            {
                                if (Mathf.Abs(parts[i].borderPoints[j].position.x - part.transform.position.x) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.8f)
                                {
                                    return parts[i];
                                }
                            }
                        }
                    }
                }
            }
        }
        return null;
    }

    public void HideField()
    {
        AudioManager.Instance.PlaySound("Magic");

        transform.DOLocalMoveY(6f, 1f).OnComplete(() =>
        {
            AudioManager.Instance.PlaySound("OpeningShutters");

            door.DOLocalMoveY(3.9f, 1f).OnComplete(() =>
            {
                controller.CompleteLevel();
            });
        });
    }

    public void ShowField()
    {
        transform.DOLocalMoveY(1f, 1f).OnComplete(() =>
        {
            // isActive is set only after the slide ends, so swipes during the slide are ignored.
            isActive = true;
        });
    }
}
