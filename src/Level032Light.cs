/*
 * Inserts the battery into the light. Any other click, including one with nothing selected, plays
 * the error sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level032Light : MonoBehaviour, IPointerClickHandler
{
    public Entity batteryEntity;
    public SpriteRenderer light;
    public SpriteRenderer cap;

    public TutorialStar starLight;

    private void Start()
    {
        starLight.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if(cell != null && cell.GetEntity().Equals(batteryEntity))
        {
            // Disabled first, so the EventSystem sends no further clicks during the 0.8 second
            // animation.
            enabled = false;
            starLight.Complete();
            // The battery grows to scale 150, then shrinks to 45, while rotating to 35 degrees and
            // moving to a point just right of and above the light.
            batteryEntity.transform.DOScale(150, 0.5f).OnComplete(() => {
                batteryEntity.transform.DOScale(45, 0.3f);
            });
            batteryEntity.transform.DORotate(new Vector3(0, 0, 35), 0.8f);
            // Once the battery has arrived, the cap fades out, the battery is used, and the light
            // fades in after a 0.1 second delay.
            batteryEntity.transform.DOMove(new Vector2(transform.position.x + 0.3f, transform.position.y + 0.1f), 0.8f).OnComplete(() => {
                cap.DOFade(0, 0.3f);
                AudioManager.Instance.PlaySound("AxeHit");
                batteryEntity.Use();
                light.DOFade(1, 0.5f).SetDelay(0.1f);
            });
        }
        else
        {
            AudioManager.Instance.PlaySound("Error");
        }
    }
}
