/*
 * Runs the line puzzle: dragging onto a point connected to the current one asks the current
 * point's lines to activate, strikes the pair off both connection lists and moves the current
 * point on. After each step it checks whether every line is active and, if so, finishes through
 * the hide button.
 */
using UnityEngine;

public class Level036PointController : MonoBehaviour
{
    public Level036Point[] points;
    public Level036Line[] lines;
    public Level036Point currentPoint;
    public Level036HideBtn hideBtn;

    public void StartCheckPoints(Level036Point point)
    {
        currentPoint = point;
    }

    public void Drag()
    {
        if (GetPoint() != null && currentPoint != null)
        {
            Level036Point nextPoint = GetPoint();

            for (int i = 0; i < currentPoint.connectionPoints.Length; i++)
            {
                // Each crossing clears one matching entry on each endpoint, so a pair can be
                // crossed only as often as it is listed until Reset restores the lists.
                if (currentPoint.connectionPoints[i] != null && currentPoint.connectionPoints[i] == nextPoint)
                {
                    bool isLinked = false;

                    for (int j = 0; j < currentPoint.connectionLines.Length; j++)
                    {
                        currentPoint.connectionLines[j].ActiveLine(currentPoint, nextPoint);

                        for (int k = 0; k < nextPoint.connectionPoints.Length; k++)
                        {
                            // isLinked keeps this to one cleared entry per crossing, even though
                            // this search reruns for every line of the current point.
                            if (!isLinked && currentPoint != null && nextPoint.connectionPoints[k] == currentPoint)
                            {
                                isLinked = true;
                                AudioManager.Instance.PlaySound("Tap");

                                nextPoint.connectionPoints[k] = null;
                                currentPoint.connectionPoints[i] = null;
                                break;
                            }
                        }
                    }
                    currentPoint = nextPoint;
                    CheckLines();
                }
            }
        }
    }

    private Level036Point GetPoint()
    {
        for (int i = 0; i < points.Length; i++)
        {
            // Returns the first point in array order that lies within 0.3 world units of the
            // pointer.
            if (Vector2.Distance(points[i].transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)) < 0.3f)
            {
                return points[i];
            }
        }
        return null;
    }

    public void Reset()
    {
        currentPoint = null;
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].Reset();
        }

        for (int i = 0; i < points.Length; i++)
        {
            points[i].Reset();
        }
    }

    public void CheckLines()
    {
        for (int i = 0; i < lines.Length; i++)
        {
            // Stops at the first inactive line. The final index is reached only when every line is
            // active, and an empty array never completes.
            if (!lines[i].isActive)
            {
                break;
            }
            if (i == lines.Length - 1)
            {
                AudioManager.Instance.PlaySound("Magic");
                hideBtn.HideField(true);
                enabled = false;
            }
        }
    }
}
