/*
 * Acid source. Picking up the gloves completes one star. Clicking here with the gloves selected
 * uses them up, completes the acid star and pushes the acid-coated glove into the inventory. This
 * object stops responding after that one use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level067Acid : MonoBehaviour, IPointerClickHandler
{
    public Entity gloves;
    public Entity gloveWithAcid;
    public TutorialStar starGloves;
    public TutorialStar starAcid;

    private void Start()
    {
        starGloves.StartShow();
        gloves.onPickup += () => starGloves.Complete();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
        // Only the plain gloves trigger the dip; any other selection is ignored.
        if (selectedCell != null && selectedCell.GetEntity().Equals(gloves))
        {
            AudioManager.Instance.PlaySound("Water2");
            gloves.Use();
            starAcid.Complete();
            gloveWithAcid.PushToInventory(true);
            GetComponent<Collider2D>().enabled = false;
            this.enabled = false;
        }
    }
}
