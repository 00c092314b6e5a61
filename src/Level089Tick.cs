/*
 * Drag handler that turns this object to face the pointer and then keeps both hands within their
 * allowed ranges; starting a drag completes the tutorial star.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level089Tick : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    private float angle;
    private float prePos;
    private Vector3 mousePosition;
    public Transform tick1, tick2;
    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }

    public void OnDrag(PointerEventData eventData)
    {
        mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

        angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);

        // Vector2.Angle is unsigned, so the pointer's side decides the sign; subtracting 90 aims
        // the local up axis at the pointer, e.g. pointer straight above gives 0 and straight right
        // gives -90.
        transform.eulerAngles = new Vector3(0, 0, transform.position.y < mousePosition.y ? angle - 90 : -angle - 90);

        // tick1 is held within 78 degrees of zero, that is 0..78 or 282..360.
        if ((tick1.transform.eulerAngles.z >= 0 && tick1.transform.eulerAngles.z < 180))
        {
            if (tick1.transform.eulerAngles.z > 78)
                tick1.transform.eulerAngles = new Vector3(0, 0, 78);
        }
        else
        {
            if (360 - tick1.transform.eulerAngles.z > 78)
                tick1.transform.eulerAngles = new Vector3(0, 0, 282);
        }

        // tick2 is held between 100 and 260.
        if ((tick2.transform.eulerAngles.z >= 180 && tick2.transform.eulerAngles.z < 360))
        {
            if (tick2.transform.eulerAngles.z > 260)
                tick2.transform.eulerAngles = new Vector3(0, 0, 260);
        }
        else
        {
            if (360 - tick2.transform.eulerAngles.z > 260)
                tick2.transform.eulerAngles = new Vector3(0, 0, 100);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        star.Complete();
    }
}
