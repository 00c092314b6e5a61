/*
 * Starts the sliding-parts puzzle: one click completes the tutorial star, brings the field in, and
 * turns off both its collider and this component so it cannot fire twice.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level037Button : MonoBehaviour, IPointerClickHandler
{
    public Level037PartsController partsController;
    public TutorialStar star;

    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        star.Complete();
        partsController.ShowField();
        AudioManager.Instance.PlaySound("Beep");
        GetComponent<Collider2D>().enabled = false;
        enabled = false;
    }
}
