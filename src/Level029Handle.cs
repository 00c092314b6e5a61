/*
 * Frees one handle once its ice renderer is mostly faded (alpha under 0.3), flips the handle
 * sprite, and reports to the controller. Clicks while the ice is still thicker do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level029Handle : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer ice;
    public SpriteRenderer handle;
    public Level029HandleController handleController;

    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (ice.color.a < 0.3f)
        {
            star.Complete();
            AudioManager.Instance.PlaySound("Tap");
            ice.color = new Color(1, 1, 1, 0);
            handle.flipY = true;
            // The disabled collider is the flag that Level029HandleController.CheckHandles reads
            // as a freed handle.
            GetComponent<Collider2D>().enabled = false;
            handleController.CheckHandles();
            enabled = false;
        }
    }
}
