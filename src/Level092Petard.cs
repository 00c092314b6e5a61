/*
 * A click with the petard item selected consumes it and fades in this sprite. It then enables the
 * hole collider, starts the rope star, and turns off both this collider and this component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level092Petard : MonoBehaviour, IPointerClickHandler
{
    public Entity petardEntity;
    public Collider2D hole;
    public TutorialStar starPetard;
    public TutorialStar starRope;

    void Start()
    {
        starPetard.StartShow();

        // The petard star clears on pickup, not when the petard is placed here.
        petardEntity.onPickup += delegate { starPetard.Complete(); };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(petardEntity))
        {
            petardEntity.Use();
            GetComponent<SpriteRenderer>().DOFade(1, 1);
            GetComponent<Collider2D>().enabled = false;
            hole.enabled = true;

            starRope.StartShow();
            // A disabled behaviour gets no further pointer events from the event system, so a
            // later click with the same item selected does nothing.
            this.enabled = false;
        }
    }
}
