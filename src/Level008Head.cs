/*
 * In Start, every tutorial star is started, and the key's onPickup completes the first one, so
 * stars needs at least one element. A tap fades the key and head sprites in and turns off this
 * collider and component. The key's collider is enabled only when its fade-in ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level008Head : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer key;
    public SpriteRenderer head;
	 
	 public TutorialStar[] stars;
    void Start()
    {
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].StartShow();
		}
		key.GetComponent<Entity>().onPickup+=() =>
		{
			stars[0].Complete();
		};
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        GetComponent<Collider2D>().enabled = false;
        key.DOFade(1, 0.5f).OnComplete(()=>
        {
            key.GetComponent<Collider2D>().enabled = true;
        });
        head.DOFade(1, 0.5f);
        enabled = false;
    }

}
