/*
 * Shows the tutorial star once the mirror entity is picked up. Clicking here with that entity
 * selected uses it, fades in every mirror part and stops further handling.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level045Mirror : MonoBehaviour, IPointerClickHandler
{
    public Entity mirrorEntity;
    public SpriteRenderer[] mirrorPart;
    public TutorialStar starMirror;

    private void Start()
    {
        mirrorEntity.onPickup += () => {
            starMirror.StartShow();
        };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell useItem = InventoryController.Instance.GetSelectedCell();
        // Clicks with nothing selected, or with a different entity selected, do nothing.
        if(useItem != null && useItem.GetEntity().Equals(mirrorEntity))
        {
            AudioManager.Instance.PlaySound("AxeHit");
            mirrorEntity.Use();
            starMirror.Complete();
            for (int i = 0; i < mirrorPart.Length; i++)
                mirrorPart[i].DOFade(1, 0.5f);
            // A disabled component stops receiving clicks, so this happens once.
            this.enabled = false;
        }
    }
}
