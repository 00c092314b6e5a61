using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A cell of the inventory. A tap selects the item in it, a second tap deselects it; with another
/// item selected, a tap combines the two when they make something.
/// </summary>
public class InventoryCell : MonoBehaviour, IPointerClickHandler
{
    private Entity entity;

    public Entity GetEntity()
    {
        return entity;
    }

    public void PutEntity(Entity newEntity)
    {
        if (newEntity == null && InventoryController.Instance.GetSelectedCell() == this)
        {
            Deselect();
        }
        entity = newEntity;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell selectedCell = InventoryController.Instance.GetSelectedCell();
        if (entity == null)
        {
            return;
        }
        if (selectedCell == this)
        {
            Deselect();
        }
        else if (selectedCell != null && Combine(selectedCell.GetEntity(), entity))
        {
            return;
        }
        else
        {
            InventoryController.Instance.SetSelectedCell(this);
            GetComponent<Image>().color = Color.gray;
            entity.onSelect.Invoke();
        }
    }

    public void Deselect()
    {
        if (InventoryController.Instance.GetSelectedCell() == this)
        {
            InventoryController.Instance.SetSelectedCell(null);
        }
        GetComponent<Image>().color = Color.white;
    }

    /// <summary>
    /// Two items that combine are used up and the item they make goes into the inventory.
    /// </summary>
    private bool Combine(Entity first, Entity second)
    {
        Entity result = first.combineWith == second ? first.combineResult : second.combineWith == first ? second.combineResult : null;
        if (result == null)
        {
            return false;
        }
        first.Use();
        second.Use();
        result.PushToInventory(true);
        return true;
    }
}
