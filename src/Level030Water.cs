/*
 * Wires the tutorial for the fishing step and accepts the assembled rod at the water. Picking up
 * the rod and the jar completes their stars. Picking up the combined rod shows the water star, and
 * using it swaps that star for the rod-in-water star.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level030Water : MonoBehaviour, IPointerClickHandler
{
    public Entity UdochkaEntityResult;
    public Entity udochka;
    public Entity banka;
    public SpriteRenderer[] objects;

    public TutorialStar starUdochka;
    public TutorialStar starBanka;

    public TutorialStar starWater;
    public TutorialStar starUdochkaInWater;

    private void Start()
    {
        udochka.onPickup += () =>
        {
            starUdochka.Complete();
        };
        banka.onPickup += () =>
        {
            starBanka.Complete();
        };
        starUdochka.StartShow();
        starBanka.StartShow();

        UdochkaEntityResult.onPickup += () =>
        {
            starWater.StartShow();
        };

        UdochkaEntityResult.onUse += () =>
        {
            starWater.Complete();
            starUdochkaInWater.StartShow();
        };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        // Only the combined rod entity is accepted; other clicks are ignored.
        if (cell != null && cell.GetEntity().Equals(UdochkaEntityResult))
        {
            AudioManager.Instance.PlaySound("Tap");
            foreach (var item in objects)
            {
                item.DOFade(1, 0.5f);
            }
            // objects[0] must carry a PolygonCollider2D. Enabling it makes the placed rod
            // clickable while this water stops taking clicks.
            objects[0].GetComponent<PolygonCollider2D>().enabled = true;
            GetComponent<Collider2D>().enabled = false;
            // Use fires the onUse handler registered in Start, which moves the tutorial on.
            UdochkaEntityResult.Use();
            enabled = false;
        }
    }
}
