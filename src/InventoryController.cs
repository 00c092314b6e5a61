using UnityEngine;

/// <summary>
/// The inventory: its cells and the selected one.
/// </summary>
public class InventoryController : MonoBehaviour
{
    public static InventoryController Instance { get; private set; }

    public InventoryCell[] cells;

    private InventoryCell selectedCell;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// The selected cell, which always holds an entity, or null.
    /// </summary>
    public InventoryCell GetSelectedCell()
    {
        return selectedCell;
    }

    public void SetSelectedCell(InventoryCell cell)
    {
        InventoryCell previousCell = selectedCell;
        selectedCell = cell;
        if (previousCell != null && previousCell != cell)
        {
            previousCell.Deselect();
        }
    }

    /// <summary>
    /// The first empty cell, or null when all are full.
    /// </summary>
    public InventoryCell GetFreeCell()
    {
        for (int i = 0; i < cells.Length; i++)
        {
            if (cells[i].GetEntity() == null)
            {
                return cells[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Empties every cell, for a new room.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < cells.Length; i++)
        {
            if (cells[i].GetEntity() != null)
            {
                Destroy(cells[i].GetEntity().gameObject);
                cells[i].PutEntity(null);
            }
        }
    }
}
