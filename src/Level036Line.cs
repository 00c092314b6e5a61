/*
 * Holds one segment of the line puzzle; Reset restores the colour and red state captured at Start
 * and hides the bold overlay.
 */
using DG.Tweening;
using UnityEngine;

public class Level036Line : MonoBehaviour
{
    public Level036Point[] hasPoints;
    public bool isActive;
    public bool isRed;
    public SpriteRenderer boldLine;

    public Color startLineColor { get; private set; }
    /// <summary>
    /// Start-time copy of isRed that Reset restores.
    /// </summary>
    private bool isRedConst;

    private void Start()
    {
        startLineColor = GetComponent<SpriteRenderer>().color;
        isRedConst = isRed;
    }

    public void Reset()
    {
        GetComponent<SpriteRenderer>().color = startLineColor;
        isRed = isRedConst;
        isActive = false;
        boldLine.DOFade(0f, 0.1f);
    }

    public void ActiveLine(Level036Point p1, Level036Point p2)
    {
        if (!isActive)
        {
            if ((hasPoints[0].Equals(p1) && hasPoints[1].Equals(p2)) || (hasPoints[1].Equals(p1) && hasPoints[0].Equals(p2)))
            {
                // A red line takes two matching calls: the first only greys it and clears isRed,
                // and the next sets it active and fades in the bold overlay.
                if (isRed)
                {
                    isRed = false;
                    GetComponent<SpriteRenderer>().DOColor(Color.gray, 0.2f);
                }
                else
                {
                    isActive = true;
                    boldLine.DOFade(1f, 0.2f);
                }
            }
        }
    }
}
