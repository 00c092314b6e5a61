/*
 * Opens the code lock when tapped with the card entity selected. The card pulses, turns to 47° and
 * moves to 0.1 right and 0.4 above the lock. After 0.2 s it slides down 0.8 units, to 0.4 below
 * the lock's pivot. When that slide ends, the card is used up, this collider is disabled and the
 * level completes 0.3 s later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level012CodeLock : MonoBehaviour, IPointerClickHandler
{
    public LocationController controller;
    public Entity cardEntity;
    public Transform codeLock;
	 public TutorialStar starCard, starLock;

	 void Start()
	 {
		 starLock.StartShow();
		 cardEntity.onPickup+=()=>
		 {
			 starCard.Complete();
		 };
	 }
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null)
        {
            if (cell.GetEntity().Equals(cardEntity))
            {
				
				starLock.Complete();
                cardEntity.transform.DOScale(150, 0.5f).OnComplete(() =>
                {
                    cardEntity.transform.DOScale(100, 0.3f);
                });
                cardEntity.transform.DORotate(new Vector3(0,0,47), 0.8f);
                cardEntity.transform.DOMove(new Vector2(codeLock.transform.position.x + 0.1f, codeLock.transform.position.y + 0.4f), 0.8f).OnComplete(()=>
                {
                    AudioManager.Instance.PlaySound("DragPaper");
                    cardEntity.transform.DOMoveY(codeLock.transform.position.y - 0.4f, 0.8f).SetDelay(0.2f).OnComplete(()=>
                    {
                        AudioManager.Instance.PlaySound("Beep");
                        cardEntity.Use();
                        GetComponent<Collider2D>().enabled = false;
                        // Invoke finds OpenThisDoor by its name string, so renaming that method
                        // stops completion without a compile error.
                        Invoke("OpenThisDoor", 0.3f);   
                    });
                });

				
                
            }
        }
    }

    private void OpenThisDoor()
    {
        controller.CompleteLevel();
    }
}
