/*
 * Opens the door once both rings are turned back near zero and the button is clicked. Each ring
 * calls CheckRings after a turn, which arms or disarms the button collider. The click then
 * disables the tuners and the button, so no more turns happen, raises the door and completes the
 * level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level096Button : MonoBehaviour, IPointerClickHandler {
    public Level096Ring[] rings;
    public Collider2D[] tunners;
    public Transform door;
    public LocationController controller;
    public TutorialStar starBtn;
    Collider2D button;

    void Start()
    {
        button = GetComponent<Collider2D>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        starBtn.Complete();
        AudioManager.Instance.PlaySound("Beep");
        for (int i = 0; i < tunners.Length; i++)
        {
            tunners[i].enabled = false;
        }
        button.enabled = false;
        door.DOLocalMoveY(3.7f, 1).OnStart(delegate
        {
            AudioManager.Instance.PlaySound("OpeningShutters");
        }).OnComplete(delegate
        {
            controller.CompleteLevel();
        });
    }

    public void CheckRings()
    {
        // Euler angles come back in the 0–360 range and are truncated here, so only 0 to just
        // under 10 degrees counts; a ring at 355 does not.
        if ((int)rings[0].transform.eulerAngles.z < 10 && (int)rings[1].transform.eulerAngles.z < 10)
        {
            // The star starts only when the button goes from disabled to enabled, not on every
            // matching check.
            if (!button.enabled)
            {
                starBtn.StartShow();
                button.enabled = true;
            }
        }
        else
        {
            if (button.enabled)
            {
                button.enabled = false;
            }
        }
    }
}
