/*
 * Works once: a click plays a hit sound, disables its own collider, fades in its own sprite, the
 * petard cover and the rope, and enables the rope's collider so the rope can take input.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level092Hole : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer rope;
    public SpriteRenderer petardCover;

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("AxeHit");
        GetComponent<Collider2D>().enabled = false;
        petardCover.DOFade(1, 0.4f);
        GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
        rope.DOFade(1, 0.5f);
        rope.GetComponent<Collider2D>().enabled = true;      
    }
}
