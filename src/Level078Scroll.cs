/*
 * Clicking completes the star, moves this object onto the scroll at z + 0.01 over 0.7 s, fades the
 * scroll in from 0.6 s, then disables the collider and component so it fires once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level078Scroll : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer scroll;
    public TutorialStar starDeer;

    void Start()
    {
        starDeer.StartShow ();
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        starDeer.Complete ();
        transform.DOMove (new Vector3(scroll.transform.position.x, scroll.transform.position.y, scroll.transform.position.z+0.01f), 0.7f);
        scroll.DOFade (1f, 0.7f).SetDelay (0.6f);
        this.GetComponent <Collider2D>().enabled = false;

        this.enabled = false;
    }
}
