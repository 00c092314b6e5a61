/*
 * Casts the key form: the form and water stars appear once the bucket of metal is picked up, and
 * clicking the form with that bucket uses it, fades the metal into the form over one second, then
 * enables the form entity and puts it into the inventory.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level038Form : MonoBehaviour, IPointerClickHandler
{
    public Entity bucketWithMetalEntity;
    public Entity formEntity;
    public SpriteRenderer metalInForm;
    public TutorialStar starForm;
    public TutorialStar starWater;

    private void Start()
    {
        bucketWithMetalEntity.onPickup += () =>
        {
            starForm.StartShow();
            starWater.StartShow();
        };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(bucketWithMetalEntity))
        {
            starForm.Complete();
            AudioManager.Instance.PlaySound("Steam");
            bucketWithMetalEntity.Use();

            metalInForm.DOFade(1f, 1f).OnComplete(() =>
            {
                formEntity.enabled = true;
                formEntity.PushToInventory(false);
                enabled = false;
            });
        }
    }
}
