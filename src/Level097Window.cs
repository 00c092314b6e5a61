/*
 * Clicking the window darkens the room. It fades in the dark overlays, dims the keyboard and door,
 * fades the window out and hands control to the projector by enabling its collider. The window's
 * own collider and component are then disabled, so it acts only once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level097Window : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer darkCover;
    public SpriteRenderer darkProjectorOff;
    public SpriteRenderer keyboard;
    public SpriteRenderer door;
    public SpriteRenderer darkDoor;
    public Collider2D projector;
    public TutorialStar starWindow;

    void Start()
    {
        starWindow.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        starWindow.Complete();
        AudioManager.Instance.PlaySound("AxeHit");
        darkCover.DOFade(1, 0.5f);
        darkProjectorOff.DOFade(1, 0.5f);
        keyboard.DOColor(new Color32(70, 70, 70, 255), 0.5f);
        darkDoor.DOColor(new Color32(150, 150, 150, 255), 0.5f).OnComplete(delegate
        {
            // The lit door sprite is switched off only after the dark tint has finished.
            door.enabled = false;
        });
        GetComponent<SpriteRenderer>().DOFade(0, 0.6f);
        GetComponent<Collider2D>().enabled = false;
        projector.enabled = true;
        enabled = false;
    }
}
