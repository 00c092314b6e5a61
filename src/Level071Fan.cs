/*
 * Picking up the fan moves the hint star from the fan to its floor spot. Clicking here with the
 * fan selected in the inventory uses the fan, shows it on the floor, and fades in the red flower
 * after a one-second delay with a steam sound.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level071Fan : MonoBehaviour, IPointerClickHandler {

    public Entity fanEntity;
    public SpriteRenderer fanOnFloor;
    public SpriteRenderer flowerPurple;
    public SpriteRenderer flowerRed;
    public TutorialStar starFan;
    public TutorialStar starFanOnFloor;

    void Start() {
        starFan.StartShow();

        fanEntity.onPickup += delegate {
            starFan.Complete();
            starFanOnFloor.StartShow();
        };
    }
    public void OnPointerClick(PointerEventData eventData)
    {
       InventoryCell slot = InventoryController.Instance.GetSelectedCell();

        // With nothing selected, or any other item, a click does nothing.
        if (slot != null)
        {
            if (slot.GetEntity().Equals(fanEntity))
            {
                starFanOnFloor.Complete();
                fanEntity.Use();
                AudioManager.Instance.PlaySound("Tap");
                fanOnFloor.DOFade(1f, 0.5f);
                // Turning off the collider and the component stops later clicks from replaying the
                // sequence.
                GetComponent<Collider2D>().enabled = false;
                flowerRed.DOFade(1f, 1f).SetDelay(1f).OnStart(()=> {
                    AudioManager.Instance.PlaySound("Steam");
                });
                enabled = false;
            }
        }
    }
}
