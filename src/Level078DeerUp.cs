/*
 * A one-shot reveal: a click fades this sprite out, fades in each sprite in showElements, and
 * turns off this object's collider and component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level078DeerUp : MonoBehaviour, IPointerClickHandler {

    public SpriteRenderer[] showElements;
    public Collider2D scroll;
	public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        GetComponent<SpriteRenderer>().DOFade(0, 0.6f).OnComplete(delegate () {
            // The scroll becomes clickable only once this sprite has finished fading out.
            scroll.enabled = true;
        });
        for (int i = 0; i < showElements.Length; i++)
        {
            showElements[i].DOFade(1, 0.5f);
        }
        GetComponent<Collider2D>().enabled = false;
        this.enabled = false;
    }
}
