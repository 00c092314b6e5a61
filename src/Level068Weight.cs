/*
 * Lets the player drag the weight with the pointer and drop it onto the hung chain. On release it
 * attaches only if the chain is active and the weight is within 0.5 units of its slot: the copy on
 * the chain fades in and this one fades out and is deactivated. Otherwise it drops to local height
 * -1.2 with a sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level068Weight : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public SpriteRenderer weightOnChain;
    public Level068Chain chain;
	public TutorialStar starWeight;

    void Start()
    {
		starWeight.StartShow();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Uses the mouse position rather than eventData; the z result is replaced below with -0.1.
        Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(target.x, target.y, -0.1f);
    }
    
    public void OnEndDrag(PointerEventData eventData)
    {
        if (chain.isActive && Vector2.Distance(weightOnChain.transform.position, transform.position) < 0.5f)
        {
            starWeight.Complete();
            weightOnChain.DOFade(1.0f, 0.3f);
            GetComponent<SpriteRenderer>().DOFade(0.0f, 0.3f).OnComplete(()=>
            {
                // Deactivated after its fade, so the weight can no longer be dragged or dropped
                // again.
                gameObject.SetActive(false);
            });
			AudioManager.Instance.PlaySound("Iron");
        }
        else
        {
            transform.DOLocalMoveY(-1.2f, 0.5f).OnComplete(()=> {
                AudioManager.Instance.PlaySound("Blow");
            });
        }
    }
}
