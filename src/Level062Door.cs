/*
 * Opens the door when it is clicked with keyEntity selected. The key scales, turns to -90 degrees
 * and moves to the keyhole offset, then is used, and the level completes 0.3 s later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level062Door : MonoBehaviour, IPointerClickHandler {

	public Entity keyEntity;
	public LocationController controller;
	
	public void OnPointerClick(PointerEventData eventData)
	{
		InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
		if (selectedCell != null && selectedCell.GetEntity().Equals(keyEntity))
        {	
			// The negative scale targets mirror the key while it grows to 150 and settles at 100.
			keyEntity.transform.DOScale(-150, 0.5f).OnComplete(delegate {
				keyEntity.transform.DOScale(-100, 0.3f);
			});
			keyEntity.transform.DORotate(new Vector3(0, 0, -90), 0.8f);
            keyEntity.transform.DOMove(new Vector2(transform.position.x +0.45f, transform.position.y - 0.65f), 0.8f).OnComplete(delegate {	
				AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
				Invoke("OpenThisDoor", 0.3f);
            });
        }
	}

	private void OpenThisDoor(){
		controller.CompleteLevel();
	}
}
