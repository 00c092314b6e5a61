/*
 * A ball that floats once freed and can only be taken with the gloves selected. Any other click
 * plays an electricity sound.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Plugins;

public class Level056Ball : MonoBehaviour, IPointerClickHandler
{
    public Entity glovesEntity;

    public TutorialStar starBall;

    public void Moving()
    {
        starBall.StartShow();

        // This is an endless yoyo of 0.1 units up and back, 3 seconds each way. DOKill on pickup
        // ends it.
        transform.DOLocalMoveY(transform.localPosition.y + 0.1f, 3f).SetLoops(-1, LoopType.Yoyo);
    }

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        var cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(glovesEntity))
        {
            starBall.Complete();
            GetComponent<Entity>().enabled = true;
            transform.DOKill();
            enabled = false;
            glovesEntity.Use();
            // The push to the inventory comes 0.1 seconds after the gloves are used.
            Invoke("DelayUse", 0.1f);
        }
        else
        {
            AudioManager.Instance.PlaySound("Electricity");
        }
    }
    private void DelayUse()
    {
        GetComponent<Entity>().PushToInventory(false);
    }
    #endregion
}
