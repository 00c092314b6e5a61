/*
 * Swipeable head that cycles through three sprites: a horizontal swipe longer than 0.5 world units
 * changes state, the chosen sprite fades in while the others fade out, and the controller checks
 * all heads.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level088Head : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public int state;
    public int validState;
    public SpriteRenderer[] heads;
    public Level088HeadsController headsController;
    public TutorialStar star;

    private Vector2 downMousePos;

    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        downMousePos = Camera.main.ScreenToWorldPoint(eventData.position);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(eventData.position);

        if (Vector2.Distance(downMousePos, mousePos) > 0.5f)
        {
            // The angle is of the vector from release back to press, turned into 0..360 degrees;
            // Cross(..., right).z equals minus that vector's y, so it is positive when the finger
            // moved up. A rightward swipe gives 180 and lowers state, a leftward one gives 0 and
            // raises it; mostly vertical swipes match neither range and are ignored.
            float angle = Vector2.Angle(downMousePos - mousePos, Vector2.right);

            if (Vector3.Cross(downMousePos - mousePos, Vector2.right).z > 0)
                angle = 360 - angle;

            if (angle < 225 && angle >= 135)
            {
                state--;
                SlideHead();
            }
            else if ((angle < 45 && angle >= 0) || angle >= 315)
            {
                state++;
                SlideHead();
            }
        }
    }

    private void SlideHead()
    {
        star.Complete();
        AudioManager.Instance.PlaySound("Tap");

        // State wraps within 0..2, so heads needs three sprites.
        if (state < 0)
            state = 2;
        else if (state > 2)
            state = 0;

        switch (state)
        {
            case 0:
                heads[0].DOFade(1, 0.4f);
                heads[1].DOFade(0, 0.5f);
                heads[2].DOFade(0, 0.5f);
                break;
            case 1:
                heads[0].DOFade(0, 0.5f);
                heads[1].DOFade(1, 0.4f);
                heads[2].DOFade(0, 0.5f);
                break;
            case 2:
                heads[0].DOFade(0, 0.5f);
                heads[1].DOFade(0, 0.5f);
                heads[2].DOFade(1, 0.4f);
                break;
        }

        headsController.CheckHeads();
    }

    public bool IsValidState()
    {
        if (state == validState)
            return true;
        else
            return false;
    }
}
