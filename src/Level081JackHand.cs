/*
 * Jack handle cranked by circling the pointer around it. While the pointer is held, Update turns
 * the handle toward the pointer. Whenever it moves the right way, RiseDoor stretches the spring
 * and lifts the jack top and the door a little. When the spring reaches 1.2 in y, the handle locks
 * and sets isActive on Level081RiseUpDoor, so the player can drag the door the rest of the way.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level081JackHand : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private float angle;
    private float preAngle;
    private Vector3 mousePosition;
    private bool isUsed;
    public Level081RiseUpDoor doorController;
    public Transform door;
    public Transform topJackPart;
    public Transform springJack;
    public TutorialStar starJackHand;

    public void OnPointerDown (PointerEventData eventData)
    {
        isUsed = true;
        starJackHand.Complete ();
        AudioManager.Instance.PlaySound ("Tap");
    }

    public void OnPointerUp (PointerEventData eventData)
    {
        isUsed = false;
    }

    void Update ()
    {
        if (isUsed)
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);

            // Vector2.Angle is unsigned, 0 to 180, so the above/below test below supplies the sign
            // and picks which change counts as cranking.
            angle = Vector2.Angle (Vector2.right, mousePosition - transform.position);
            if (transform.position.y < mousePosition.y)
            {
                transform.eulerAngles = new Vector3 (0f, 0f, angle - 240f);
                // Above the pivot a falling angle counts, and below it a rising one, so the
                // pointer must keep circling clockwise to raise the door.
                if (angle < preAngle)
                {
                    RiseDoor ();
                }
            }
            else
            {
                transform.eulerAngles = new Vector3 (0f, 0f, -angle - 240f);
                if (angle > preAngle)
                {
                    RiseDoor ();
                }
            }
            // Stored every frame, so each comparison is against the previous frame's angle only.
            preAngle = angle;
        }
    }

    private void RiseDoor ()
    {
        // Each counted frame adds 0.005 to the spring's y scale and 0.003 to the jack top and
        // door. From a spring of 1, about 40 steps reach 1.2, lifting the door about 0.12.
        if (springJack.localScale.y < 1.2f)
        {
            springJack.localScale = new Vector3 (1f, springJack.localScale.y + 0.005f, 1f);
            topJackPart.transform.localPosition = new Vector3 (topJackPart.transform.localPosition.x, topJackPart.transform.localPosition.y + 0.003f, topJackPart.transform.localPosition.z);
            door.transform.localPosition = new Vector3 (door.transform.localPosition.x, door.transform.localPosition.y + 0.003f, door.transform.localPosition.z);
        }
        else
        {            
            GetComponent <Collider2D>().enabled = false;
            isUsed = false;
            this.enabled = false;
            AudioManager.Instance.PlaySound ("Tap");
            doorController.isActive = true;
        }
    }

}
