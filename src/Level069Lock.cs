/*
 * One of a pair of locks that both need the key; the one opened second finishes the level. A tap
 * with the key selected marks this lock open at once, then animates the key into it. On arrival,
 * if nextLock is already open, the key is used, the locker slides down and fades and the level
 * completes. Otherwise the key flies back to its inventory cell for the other lock. Either way,
 * this lock slides down, fades and stops taking taps.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level069Lock : MonoBehaviour, IPointerClickHandler
{
    public Entity keyEntity;
    public Level069Lock nextLock;
    public bool isOpen;
    public SpriteRenderer locker;
    public LocationController controller;
	public TutorialStar star;
	
    void Start()
    {
		star.StartShow();
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
			star.Complete();
            // Set at the tap, before the 0.8 s animation, so the other lock's later check already
            // sees this one as open.
            isOpen = true;
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(()=> 
            {
                keyEntity.transform.DOScale(70, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0f, 0f, 320), 0.8f);
            keyEntity.transform.DOMove(new Vector3(transform.position.x + 0.28f, transform.position.y - 0.15f, -0.1f), 0.8f).OnComplete(()=> 
            {
                AudioManager.Instance.PlaySound("Unlock");
                if (nextLock.isOpen)
                {
                    keyEntity.Use();
                    locker.transform.DOLocalMoveY(transform.localPosition.y - 0.5f, 0.5f);
                    locker.DOFade(0f, 0.5f);
                    controller.CompleteLevel();
                }
                else
                {
                    // The key is not used here, so it stays in its cell and can still be selected
                    // for the other lock.
                    keyEntity.transform.DOMove(keyEntity.GetCell().transform.position, 0.5f);
                }
                transform.DOLocalMoveY(transform.localPosition.y - 0.5f, 0.5f).OnStart(()=> {
                    GetComponent<SpriteRenderer>().DOFade(0f, 0.45f);
                });
                GetComponent<Collider2D>().enabled = false;

                this.enabled = false;
            });
        }
    }
}
