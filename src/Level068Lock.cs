/*
 * Opens the lock when it is tapped with the key selected, then completes the level. The key grows,
 * shrinks, turns and flies beside the lock. When it arrives, the key is used, the listed sprites
 * fade out and, half a second later, the location controller finishes the level. Picking up the
 * key and using it each complete their own tutorial star.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level068Lock : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer[] hideElements;
    public Entity keyEntity;
    public LocationController controller;
	public TutorialStar starLock;
	public TutorialStar starKey;
	
    void Start()
    {
        starKey.StartShow();
        starLock.StartShow();
		
        keyEntity.onPickup += () =>
        {
            starKey.Complete();
        };
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            // Turned off at the tap, so further taps during the 0.8 s flight cannot start the
            // animation again.
            GetComponent<Collider2D>().enabled = false;
            starLock.Complete();
            keyEntity.transform.DOScale(150, 0.5f).OnComplete(()=> 
            {
                keyEntity.transform.DOScale(90, 0.3f);
            });
            keyEntity.transform.DORotate(new Vector3(0f, 0f, 230), 0.8f);
            // The target is 1.0 right of and 0.7 below the lock's centre, with the key's z set to
            // -0.1.
            keyEntity.transform.DOMove(new Vector3(transform.position.x + 1.0f, transform.position.y - 0.7f, -0.1f), 0.8f).OnComplete(()=> 
            {
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                for (int i = 0; i < hideElements.Length; i++)
                {
                    hideElements[i].DOFade(0f, 1.0f);
                }
                // Completion comes 0.5 s in, while the one-second fades are still running.
                Invoke("OpenDoor", 0.5f);
                // The collider went off at the tap; disabling the component too prevents a second use.
                this.enabled = false;
            });
        }
    }

    private void OpenDoor()
    {
        controller.CompleteLevel();
    }
}
