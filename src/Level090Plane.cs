/*
 * Places the plane item on its spot when this object is clicked with that item selected. When the
 * slide ends, it shows the numbered plane and sets Level090Lamp.IsComplete if the lamp is already
 * lit; otherwise it fades in the plain plane. In either case it then consumes the item and
 * disables this collider.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level090Plane : MonoBehaviour, IPointerClickHandler
{
    public Entity planeEntity;
    public SpriteRenderer plane;
    public SpriteRenderer planeWithNumber;
    public Level090Lamp lamp;
    public TutorialStar starPlaneEntity;
    public TutorialStar starPlane;

    /// <summary>
    /// Set when the click is accepted, not when the slide ends, so Level090Lamp.ClickButton can
    /// reveal the number even while the item is still moving.
    /// </summary>
    public bool isUsedPlane;

    void Start()
    {
        starPlane.StartShow();
        starPlaneEntity.StartShow();

        planeEntity.onPickup += delegate { starPlaneEntity.Complete(); };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (!isUsedPlane && cell != null && cell.GetEntity().Equals(planeEntity))
        {
            starPlane.Complete();

            AudioManager.Instance.PlaySound("Tap");
            isUsedPlane = true;
            planeEntity.transform.DOScale(150, 0.5f).OnComplete(() =>
            {
                planeEntity.transform.DOScale(100, 0.3f);
            });
            planeEntity.transform.DORotate(new Vector3(0, 0, 0), 0.8f, RotateMode.Fast);
            // The target is 0.1 right of the plane spot at z -0.1. The light is checked only when
            // this 0.8 s move ends, so a switch flipped during it is still seen.
            planeEntity.transform.DOMove(new Vector3(plane.transform.position.x + 0.1f, plane.transform.position.y, -0.1f), 0.8f).OnComplete(() =>
            {
                if (lamp.isLightActive)
                {
                    lamp.IsComplete = true;
                    planeWithNumber.DOFade(1, 0.3f);
                }
                else
                {
                    plane.DOFade(1, 0.3f);
                }
                
                planeEntity.Use();
                GetComponent<Collider2D>().enabled = false;
            });            
        }
    }
}
