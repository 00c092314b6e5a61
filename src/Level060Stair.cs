/*
 * Turns the stair into an inventory item once sawResultEntity is used on it. Start shows three
 * tutorial stars and ties the saw and lezvie stars to their entities' pickup events. A successful
 * click disables this component and moves the tool through a short sawing path. The tool is then
 * consumed, the Entity on this object is enabled and pushed into the inventory.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level060Stair : MonoBehaviour, IPointerClickHandler {

	public Entity sawResultEntity;
    public Entity sawEntity;
    public Entity lezvieEntity;
	public TutorialStar starStick;
    public TutorialStar starSaw;
    public TutorialStar starLezvie;

	void Start () {
		starLezvie.StartShow();
        starSaw.StartShow();
        starStick.StartShow();
		sawEntity.onPickup += delegate{
			starSaw.Complete();
		};
		lezvieEntity.onPickup += delegate{
			starLezvie.Complete();
		};
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
		if (selectedCell != null && selectedCell.GetEntity().Equals(sawResultEntity))
        {	
			enabled = false;
			starStick.Complete();
			sawResultEntity.transform.DOScale(150, 0.5f).OnComplete(delegate {
				sawResultEntity.transform.DOScale(100, 0.3f);
			});
			sawResultEntity.transform.DORotate(new Vector3(0, 0, 50), 0.8f);
            // The tool goes to 0.4 units left of the stair, then up 0.4 and back after 0.1 s,
            // tracing one stroke before the handover.
            sawResultEntity.transform.DOMove(new Vector2(transform.position.x-0.4f, transform.position.y), 0.8f).OnComplete(delegate {	
				AudioManager.Instance.PlaySound("NogMetal");
                sawResultEntity.transform.DOMove(new Vector2(transform.position.x-0.05f, transform.position.y+0.4f), 0.3f).OnComplete(delegate {	
					sawResultEntity.transform.DOMove(new Vector2(transform.position.x-0.4f, transform.position.y), 0.3f).SetDelay(0.1f).OnComplete(delegate{
											sawResultEntity.Use();
											GetComponent<Entity>().enabled = true;
											GetComponent<Entity>().PushToInventory(false);
											});
            });
        });}
	}
}
