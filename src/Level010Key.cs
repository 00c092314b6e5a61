/*
 * Tapping this object fades the mouse sprite out over half a second.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level010Key : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer mouse;
    public void OnPointerClick(PointerEventData eventData)
    {
        mouse.DOFade(0, 0.5f);
    }

}
