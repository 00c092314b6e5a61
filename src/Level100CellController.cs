/*
 * Holds a grid of cells that each own one part, and swaps parts between two cells when a drag ends
 * on another cell. After each swap it re-records every part's position as its new snap-back point.
 * Once every cell reports valid, it tells the button to hide the field.
 */
using UnityEngine;
public class Level100CellController : MonoBehaviour
{
    public Level100Cell[] cells;
    public Level100Button button;

    /// <summary>
    /// Returns the index of the cell whose current part equals the given part, or -1 when no cell
    /// holds it.
    /// </summary>
    public int GetCellId(Level100Part part) 
    {
        for (int i = 0; i < this.cells.Length; i++) 
        {
            if (this.cells[i].currentPart.Equals(part)) 
            {
                return i;
            }
        }
        return -1;
    }

    public void UpdatePositionParts() 
    {
        for (int i = 0; i < this.cells.Length; i++) 
        {
            this.cells[i].currentPart.UpdatePosition();
        }
    }

    public void SwitchColliders(bool state) 
    {
        for (int i = 0; i < this.cells.Length; i++) 
        {
            this.cells[i].currentPart.GetComponent<Collider2D>().enabled = state;
        }
    }

    /// <summary>
    /// Both positions are read before either part is moved, so neither overwrites the other; id
    /// must be a real index, because the -1 from GetCellId would throw on the array access.
    /// </summary>
    public void Change(int id, Level100Cell cell) 
    {
        this.cells[id].currentPart.transform.localPosition = cell.transform.localPosition;
        cell.currentPart.transform.localPosition = this.cells[id].transform.localPosition;

        Level100Part tempPart = this.cells[id].currentPart;
        this.cells[id].currentPart = cell.currentPart;
        cell.currentPart = tempPart;

        UpdatePositionParts();
        CheckParts();
    }

    private void CheckParts() 
    {
        for (int i = 0; i < this.cells.Length; i++)
        {
            if (!this.cells[i].IsValid()) 
            {
                break;
            }

            // Reached only when every earlier cell was valid, since the first invalid cell breaks
            // out of the loop; an empty array never hides the field.
            if (i == (this.cells.Length - 1)) 
            {
                this.button.HideField();
            }
        }
    }

}
