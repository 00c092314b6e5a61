/*
 * A press lever. Pressing swings the hand to 270 degrees; releasing swings it back and turns each
 * linked ring by its own step from angleRings, matched by index.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level096Tunner : MonoBehaviour, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    public Transform hand;
    public Level096Ring[] rings;
    public TutorialStar star;
    public int[] angleRings;

    void Start()
    {
        star.StartShow();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        star.Complete();
        hand.DOKill();
        hand.DOLocalRotate(new Vector3(0, 0, 270), 0.2f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("AxeHit");
        hand.DOKill();
        hand.DOLocalRotate(new Vector3(0, 0, 0), 0.3f);
        for (int i = 0; i < rings.Length; i++)
        {
            // angleRings needs at least as many entries as rings.
            rings[i].RotateRing(angleRings[i]);
        }
    }
}
