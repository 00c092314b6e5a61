/*
 * Breaking the helmet with the hammer yields a new inventory item. A tap with the hammer selected
 * disables this collider at once. The hammer then grows to 150, shrinks to 90, turns to 180
 * degrees and moves 0.8 right of the helmet. A further turn to 220 degrees acts as the strike.
 * Only when that turn ends does the sprite change to hemlet2, the sound play, the hammer get used
 * and rogEntity go to the inventory.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level069Hemlet : MonoBehaviour, IPointerClickHandler
{
    public Sprite hemlet2;
    public Entity hammer;
    public Entity rogEntity;

    public TutorialStar starHammer;
	public TutorialStar starHemlet;
	
    void Start()
    {
		starHammer.StartShow();
		starHemlet.StartShow();

        hammer.onPickup += () =>
        {
			starHammer.Complete();
        };
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(hammer))
        {
            GetComponent<Collider2D>().enabled = false;
			starHemlet.Complete();
            hammer.transform.DOScale(150, 0.5f).OnComplete(()=> 
            {
                hammer.transform.DOScale(90, 0.3f);
            });
            hammer.transform.DORotate(new Vector3(0f, 0f, 180), 0.8f);
            hammer.transform.DOMove(new Vector3(transform.position.x + 0.8f, transform.position.y, -0.1f), 0.8f).OnComplete(()=>
            {
                // Chained after the move, so the impact effects wait for the full 0.8 s approach
                // plus this 0.4 s turn.
                hammer.transform.DORotate(new Vector3(0f, 0f, 220), 0.4f).OnComplete(()=>
                {
                    GetComponent<SpriteRenderer>().sprite = hemlet2;
                    AudioManager.Instance.PlaySound("Blow");
                    hammer.Use();
                    rogEntity.PushToInventory(true);
                    this.enabled = false;
                });
            });
        }
    }
}
