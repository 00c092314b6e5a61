/*
 * Toggles a line that sweeps up and down while pressed and scores on release. A press starts the
 * sweep. A second press stops it, and if the length falls inside one of three windows the matching
 * point fades in and the controller is asked to check all points.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level033Button : MonoBehaviour, IPointerClickHandler
{
    public Transform movingLine;
    bool isPressed;
    bool top;
    float lineLength;

    public Sprite activeBtn;
    public Sprite notActiveBtn;

    public SpriteRenderer[] points;

    public Level033PointController pointController;

    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        if (!isPressed)
        {
            isPressed = true;
            // The sprite swap is the only visible sign of the pressed state.
            GetComponent<SpriteRenderer>().sprite = activeBtn;
        }
        else
        {
            isPressed = false;
            GetComponent<SpriteRenderer>().sprite = notActiveBtn;

            // Lengths outside 1.5–2.7, 7.3–8.6 and 13.5–15 score nothing. Each window maps to one
            // entry of points.
            if(lineLength > 1.5f && lineLength < 2.7f)
            {
                // Alpha 0 means the point is not lit yet, so a point already lit or fading in is
                // not started again.
                if(points[0].color.a == 0)
                {
                    points[0].DOFade(1, 0.3f).OnComplete(() => {
                        // The controller is called after the fade completes, so this point already
                        // reads alpha 1 when it checks.
                        pointController.CheckPoints();
                    });
                }
            }
            else if (lineLength > 7.3f && lineLength < 8.6f)
            {
                if (points[1].color.a == 0)
                {
                    points[1].DOFade(1, 0.3f).OnComplete(() => {
                        pointController.CheckPoints();
                    });
                }
            }
            else if (lineLength > 13.5f && lineLength < 15f)
            {
                if (points[2].color.a == 0)
                {
                    points[2].DOFade(1, 0.3f).OnComplete(() => {
                        pointController.CheckPoints();
                    });
                }
            }
        }
    }

    private void Update()
    {
        if (isPressed)
        {
            if (!top)
            {
                // The length changes by 20 units per second in both directions. It reaches 19
                // after about 0.95 seconds and then turns back. A release 0.4 seconds into the
                // rise gives 8, which lights points[1].
                lineLength += Time.deltaTime * 20;
                movingLine.localScale = new Vector3(movingLine.localScale.x, lineLength, 1);
                // The turn is checked after the step, so the length can slightly overshoot 19 or
                // drop below 0 for one frame.
                if(lineLength >= 19)
                {
                    top = true;
                }
            }
            else
            {
                lineLength -= Time.deltaTime * 20;
                movingLine.localScale = new Vector3(movingLine.localScale.x, lineLength, 1);
                if (lineLength <= 0)
                {
                    top = false;
                }
            }
        }
    }
}
