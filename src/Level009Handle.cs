/*
 * Works as a two-step lever. A tap with the handle entity selected attaches the handle and fades
 * this sprite in. A later tap, once that sprite is fully opaque, flips it and completes the level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level009Handle : MonoBehaviour, IPointerClickHandler
{
    public Entity handleEntity;
    public LocationController controller;
	public TutorialStar starHandle;
	
	void Start()
	{
		starHandle.StartShow();
	}
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if(cell != null && cell.GetEntity().Equals(handleEntity))
        {
            TutorialController.Instance.Reset();
            AudioManager.Instance.PlaySound("AxeHit");
            handleEntity.Use();
            GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
        }
        else
        {
            // Alpha is exactly 1 only after the attach fade has run to its end, so taps before or
            // during it do nothing. Taps with some other item selected also land here.
            if (GetComponent<SpriteRenderer>().color.a == 1)
            {
				starHandle.Complete();
                GetComponent<SpriteRenderer>().flipY = true;
                AudioManager.Instance.PlaySound("Tap");
                controller.CompleteLevel();
                enabled = false;
            }
        }
    }
}
