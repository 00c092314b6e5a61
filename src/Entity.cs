using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An item in a room. A tap picks it up into the inventory; it stays the same object in its cell
/// until it is used.
/// </summary>
public class Entity : MonoBehaviour, IPointerClickHandler
{
    public EngineEvent onPickup = new EngineEvent();
    public EngineEvent onUse = new EngineEvent();
    public EngineEvent onSelect = new EngineEvent();

    /// <summary>
    /// The entity this one combines with in the inventory, and the entity the two make (scene data).
    /// </summary>
    public Entity combineWith;
    public Entity combineResult;

    private InventoryCell cell;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (cell == null)
        {
            PushToInventory();
        }
    }

    /// <summary>
    /// Puts the item into the first free cell and raises onPickup; an item that was hidden appears
    /// as it goes in.
    /// </summary>
    public void PushToInventory(bool show = false)
    {
        InventoryCell freeCell = InventoryController.Instance.GetFreeCell();
        if (freeCell == null)
        {
            return;
        }

        cell = freeCell;
        cell.PutEntity(this);
        transform.SetParent(cell.transform);
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        if (show)
        {
            gameObject.SetActive(true);
            SpriteRenderer sprite = GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                sprite.DOFade(1, 0.3f);
            }
        }
        onPickup.Invoke();
    }

    /// <summary>
    /// The item is used up: its cell empties, the selection clears, onUse is raised and the object
    /// is destroyed.
    /// </summary>
    public void Use()
    {
        if (cell != null)
        {
            cell.PutEntity(null);
            cell = null;
        }
        onUse.Invoke();
        Destroy(gameObject);
    }

    public InventoryCell GetCell()
    {
        return cell;
    }
}
