/*
 * Completes the level when this door is tapped while the key entity is the selected inventory
 * item. The key grows to scale 150 and settles back to 100, turns to -70° and slides onto the
 * door. The unlock sound, using up the key and completing the level all wait for the 0.8-second
 * move to end.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level008Door : MonoBehaviour, IPointerClickHandler
{
    public Entity keyEntity;
    public LocationController controller;
	public TutorialStar star;
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null)
        {
            if (cell.GetEntity().Equals(keyEntity))
            {
                // Disabling the component stops the event system from delivering more clicks, so
                // the key animation can't start twice.
                enabled = false;
				star.Complete();
				TutorialController.Instance.Reset();
                keyEntity.transform.DOScale(150, 0.5f).OnComplete(() =>
                {
                    keyEntity.transform.DOScale(100, 0.3f);
                });
                keyEntity.transform.DORotate(new Vector3(0,0,-70), 0.8f);
                keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.2f, transform.position.y - 0.2f), 0.8f).OnComplete(()=>
                {
                    AudioManager.Instance.PlaySound("Unlock");
					keyEntity.Use();
                    controller.CompleteLevel();
                    
                });

				
                
            }
        }
    }
}
