/*
 * Draggable weight. While dragged it follows the pointer. On release it attaches only if the chain
 * is active and the drop is within 0.5 of the slot on the chain. Then the slot sprite fades in,
 * which is the opacity Level080Chain waits for, and this object hides.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level080Weight : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public SpriteRenderer weightOnChain;
    public Level080Chain chain;
    public TutorialStar starWeight;

    void Start ()
    {
        starWeight.StartShow ();
    }

    public void OnDrag (PointerEventData eventData)
    {
        // Reads Input.mousePosition rather than eventData.position, and fixes z at -0.1.
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3 (worldPos.x, worldPos.y, -0.1f);

    }

    public void OnEndDrag (PointerEventData eventData)
    {
        if (chain.isActive && Vector2.Distance (weightOnChain.transform.position, transform.position) < 0.5f)
        {
            weightOnChain.DOFade (1f, 0.3f);
            GetComponent <SpriteRenderer>().DOFade (0f, 0.3f).OnComplete (delegate
            {
                gameObject.SetActive (false);
            });
            AudioManager.Instance.PlaySound ("Iron");
        }
        else
        {
            // A failed drop slides the weight to local y -1.4, with a thud when it lands.
            transform.DOLocalMoveY (-1.4f, 0.5f).OnComplete (delegate
            {
                AudioManager.Instance.PlaySound ("Blow");
            });
        }
    }

    public void OnBeginDrag (PointerEventData eventData)
    {
        starWeight.Complete ();
    }

}
