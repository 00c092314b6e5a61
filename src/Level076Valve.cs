/*
 * A valve that turns a quarter step per click and sets its share of the platform height from
 * force. Each click then asks the controller to move the platform.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level076Valve : MonoBehaviour, IPointerClickHandler
{
    public float Heigth { get; private set; }

    public Transform movingElement;
    public float[] force;
    public Level076ValveController valvesController;
    public TutorialStar star;
    /// <summary>
    /// Starts at 1, so the first click uses force[1] and turns to 90 degrees. Heigth stays 0 until
    /// the first click, and force needs four entries.
    /// </summary>
    public int state = 1;

    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        // The value used is the one for the state before it advances. For example, state 3 gives
        // force[3] and 270 degrees, then wraps back to 0.
        switch (state)
        {
            case 0:
                Heigth = force[0];
                transform.DORotate(new Vector3(0, 0, 0), 0.5f);
                state++;
                break;
            case 1:
                Heigth = force[1];
                transform.DORotate(new Vector3(0, 0, 90), 0.5f);
                state++;
                break;
            case 2:
                Heigth = force[2];
                transform.DORotate(new Vector3(0, 0, 180), 0.5f);
                state++;
                break;
            case 3:
                Heigth = force[3];
                transform.DORotate(new Vector3(0, 0, 270), 0.5f);
                state = 0;
                break;
        }
        valvesController.MovingPlatform();
    }
}
