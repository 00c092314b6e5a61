/*
 * Hold-style button. Pressing fades its sprite in and sets isUsed, and releasing fades it out and
 * clears the flag. The controller reads isUsed only at its checks, so only buttons held at that
 * moment count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level064Button : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Level064BtnController btnController;
    public bool isUsed;

    public void OnPointerDown(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        GetComponent<SpriteRenderer>().DOFade(1, 0.2f);
        isUsed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        GetComponent<SpriteRenderer>().DOFade(0, 0.2f);
        isUsed = false;
    }
}
