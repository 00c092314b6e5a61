/*
 * Acts as a node of the line puzzle: pointer down makes it the controller's current point,
 * dragging forwards to the controller, and release resets the whole puzzle while the controller is
 * still enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level036Point : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public Level036Point[] connectionPoints;
    public Level036PointController pointController;
    public Level036Line[] connectionLines;

    /// <summary>
    /// Start-time copy of connectionPoints. The controller nulls entries in connectionPoints as
    /// segments are crossed, and Reset copies this back element by element.
    /// </summary>
    private Level036Point[] connectionPointsConst;

    private void Start()
    {
        connectionPointsConst = new Level036Point[connectionPoints.Length];
        for (int i = 0; i < connectionPoints.Length; i++)
        {
            connectionPointsConst[i] = connectionPoints[i];
        }
    }

    public void Reset()
    {
        for (int i = 0; i < connectionPoints.Length; i++)
        {
            connectionPoints[i] = connectionPointsConst[i];
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (pointController != null)
        {
            pointController.Drag();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        if (pointController != null)
        {
            pointController.StartCheckPoints(this);
        }
        TutorialController.Instance.Reset();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (pointController != null)
        {
            // The controller disables itself once every line is active, so releasing after a win
            // leaves the solved state in place.
            if (pointController.enabled)
            {
                AudioManager.Instance.PlaySound("Tap");
                pointController.Reset();
            }
        }
    }
}
