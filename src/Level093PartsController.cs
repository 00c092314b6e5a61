/*
 * Holds the puzzle's blocks and answers Level093Part's query about whether a neighbour is in the
 * way. After each slide it tests for the solved layout, and when that layout is reached it locks
 * every block, raises the door and completes the level.
 */
using DG.Tweening;
using UnityEngine;

public class Level093PartsController : MonoBehaviour
{
    public Level093Part[] parts;
    public Transform door;
    public LocationController controller;

    /// <summary>
    /// Returns the first other block with a border point that lines up with the moving block's
    /// centre line and lies within 0.45 of borderPoint on the side given by isUnder, or null. For a
    /// horizontal block, "lined up" means y within 0.1 of the block's y, and "under" means the
    /// other block's centre has a smaller x. For a vertical block the axes swap. 0.45 is just over
    /// one 0.4 step.
    /// </summary>
    public Level093Part GetPart(Transform borderPoint, bool isHorizontal, Level093Part part, bool isUnder)
    {
        for (int i = 0; i < parts.Length; i++)
        {
            // Null entries are skipped.
            if(parts[i] != null)
            {
                for (int j = 0; j < parts[i].borderPoints.Length; j++)
                {
                    if (parts[i] != part && isHorizontal)
                    {
                        if (isUnder)
                        {
                            if (parts[i].transform.position.x < borderPoint.position.x)
                            {
                                // Example: the moving block sits at y 1 with its marker at (0.5,
                                // 1), and another block is centred at x 0.2 with a border point at
                                // (0.2, 1.05). The y gap of 0.05 and the distance of about 0.30
                                // both pass, so that block stops a left move.
                                if (Mathf.Abs(parts[i].borderPoints[j].position.y - part.transform.position.y) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.45f)
                                {
                                    return parts[i];
                                }
                            }
                        }
                        else
                        {
                            if (parts[i].transform.position.x > borderPoint.position.x)
                            {
                                if (Mathf.Abs(parts[i].borderPoints[j].position.y - part.transform.position.y) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.45f)
                                {
                                    return parts[i];
                                }
                            }
                        }
                    }
                    else if(parts[i] != part && !isHorizontal)
                    {
                        if (isUnder)
                        {
                            if (parts[i].transform.position.y < borderPoint.position.y)
                            {
                                if (Mathf.Abs(parts[i].borderPoints[j].position.x - part.transform.position.x) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.45f)
                                {
                                    return parts[i];
                                }
                            }
                        }
                        else
                        {
                            if (parts[i].transform.position.y > borderPoint.position.y)
                            {
                                if (Mathf.Abs(parts[i].borderPoints[j].position.x - part.transform.position.x) < 0.1f && Vector2.Distance(borderPoint.position, parts[i].borderPoints[j].position) < 0.45f)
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

    /// <summary>
    /// The puzzle counts as solved when parts[4] and parts[5] are within 0.1 of local (0.4, -0.9)
    /// and (-0.39, 1). The other blocks' positions are not checked.
    /// </summary>
    public void CheckParts()
    {
        if(Vector2.Distance(parts[4].transform.localPosition, new Vector2(0.4f, -0.9f)) < 0.1f)
        {
            if (Vector2.Distance(parts[5].transform.localPosition, new Vector2(-0.39f, 1f)) < 0.1f)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    // Every block's collider is turned off, so nothing can slide while the door
                    // opens.
                    parts[i].GetComponent<Collider2D>().enabled = false;
                }
                door.DOLocalMoveY(3.7f, 1f).OnStart(() => 
                {
                    AudioManager.Instance.PlaySound("OpeningShutters");
                }).OnComplete(() => 
                {
                    controller.CompleteLevel();
                });
            }            
        }
    }   
}
