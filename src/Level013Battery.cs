/*
 * On pointer release, tints the sprite to white over 0.5 s, then stops responding.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level013Battery : MonoBehaviour, IPointerUpHandler
{
    public void OnPointerUp(PointerEventData eventData)
    {
        GetComponent<SpriteRenderer>().DOColor(Color.white, 0.5f);
        enabled = false;
    }

}
