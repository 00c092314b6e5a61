/*
 * Cools the filled form: clicking the water with it completes the water star, uses the form and
 * plays steam, then fades the key in over 0.3 seconds before pushing it to the inventory and
 * disabling this component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level038Water : MonoBehaviour, IPointerClickHandler
{
    public Entity formWithMetal;
    public Entity keyEntity;
    public ParticleSystem steam;
    public TutorialStar starWater;

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(formWithMetal))
        {
            starWater.Complete();
            AudioManager.Instance.PlaySound("Steam");
            formWithMetal.Use();
            steam.Play();
            keyEntity.GetComponent<SpriteRenderer>().DOFade(1f, 0.3f).OnComplete(() =>
            {
                keyEntity.PushToInventory(false);
                enabled = false;
            });
        }
    }
}
