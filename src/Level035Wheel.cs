using UnityEngine;
using UnityEngine.EventSystems;

public class Level035Wheel : MonoBehaviour, IPointerDownHandler, IPointerExitHandler
{
    private bool isUse;

    private void Start()
    {
        TutorialController.Instance.Tap(transform.position);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        TutorialController.Instance.Reset();
        isUse = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isUse = false;
    }

    private void Update()
    {
        // Tilt only drives the wheel while it is not held; pointer exit returns control to the
        // accelerometer.
        if (!isUse)
        {
            float angle = Mathf.Atan2(Input.acceleration.x * Mathf.PI, Input.acceleration.y * Mathf.PI);
            // Radians to degrees, then shifted by 180 so the angle lands in
            // 0..360; negated below so the wheel turns against the tilt.
            angle = angle * Mathf.Rad2Deg + 180f;
            transform.eulerAngles = new Vector3(0, 0, -angle);
        }
    }
}
