/*
 * Lets the player drag one grid item and swap it with a neighbour. While dragging, the item
 * follows the pointer, and once it comes within 0.4 units of an adjacent cell it trades places
 * with that cell's item and asks the controller to check the solution. Releasing snaps it into its
 * current cell and counts a step; on the third release without a solution the puzzle resets.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level049Item : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public Level049Controller cellsController;

    public int row { get; set; }
    public int column { get; set; }

    public Vector3 StartPos { get; private set; }

    private void Start()
    {
        StartPos = transform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!cellsController.isComplete)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(pos.x, pos.y, -0.2f);
        
            // Neighbours are tested in a fixed order (column - 1, row + 1, column + 1, row - 1),
            // and only the first close one swaps. After a swap, row and column point to the new
            // cell, so the same drag can keep swapping from there.
            if (column - 1 >= 0 && CheckDist(row, column - 1) != null)
            {
                Change(cellsController.cells[row, column - 1]);
            }
            else if (row + 1 < cellsController.maxRows && CheckDist(row + 1, column) != null)
            {
                Change(cellsController.cells[row + 1, column]);
            }
            else if (column + 1 < cellsController.maxColumn && CheckDist(row, column + 1) != null)
            {
                Change(cellsController.cells[row, column + 1]);
            }
            else if (row - 1 >= 0 && CheckDist(row - 1, column) != null)
            {
                Change(cellsController.cells[row - 1, column]);
            }
        }
    }

    //Завершение перетаскивания
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!cellsController.isComplete)
        {
            Vector3 pos = cellsController.cells[row, column].transform.localPosition;
            transform.localPosition = new Vector3(pos.x, pos.y, 0f);
            
            // Every release counts, even one with no swap. When steps reaches 3, Reset runs, and
            // Reset sets steps back to zero.
            cellsController.steps++;
            
            if (cellsController.steps > 2 && !cellsController.isComplete)
            {
                AudioManager.Instance.PlaySound("Error");
                cellsController.Reset();
            }
        }
    }

    private Level049Cell CheckDist(int row, int column)
    {
        // Vector2.Distance drops z, so the -0.2 drag depth does not affect this test.
        if (Vector2.Distance(transform.position, cellsController.cells[row, column].transform.position) < 0.4f)
        {
            return cellsController.cells[row, column];
        }

        return null;
    }

    private void Change(Level049Cell cell)
    {
        AudioManager.Instance.PlaySound("Tap");
        int curRow = row, curColumn = column;
        
        Vector3 pos = cellsController.cells[row, column].transform.localPosition;
        // The other item jumps to this item's old cell, while this item keeps following the
        // pointer until OnEndDrag snaps it.
        cellsController.cells[cell.currentItem.row, cell.currentItem.column].currentItem.transform.localPosition = new Vector3(pos.x, pos.y, 0);
        
        row = cell.currentItem.row;
        column = cell.currentItem.column;
        
        cellsController.cells[curRow, curColumn].currentItem = cell.currentItem;
        cell.currentItem.row = curRow;
        cell.currentItem.column = curColumn;

        cellsController.cells[row, column].currentItem = this;

        cellsController.CheckCombination();
    }
}
