/*
 * Runs a 4×4 sliding-tile puzzle. A clicked tile is found by name to get its column and row, and
 * its neighbours are then tried in turn. A tile moves only into an empty neighbour; the cell
 * mapping updates at once, and the win check runs when the move animation ends.
 */
using DG.Tweening;
using UnityEngine;

public class Level099CellController : MonoBehaviour {
    private static int FIELD_SIZE = 4;
    int x;
    int y;
    int id;
    public Level099Reset reset;
    public Level099Cell[] cells;
    public Level099Button button;
    public SpriteRenderer part15;

    public Level099Cell GetCellByMatrixCoords(Level099Part targetPart)
    {
        for (int i = 0; i < cells.Length; i++)
        {
            if(cells[i].currentPart != null && targetPart.name == cells[i].currentPart.name)
            {
                // The last matching cell wins. x and y come from this index, so this call must
                // come before CheckCell.
                id = i;
            }
        }
        // Example: index 6 gives y = 1 and x = 2.
        y = id / FIELD_SIZE;
        x = id - y * FIELD_SIZE;
        return cells[int.Parse(targetPart.name.Substring(6, 2))];
    }

    public void CheckCell(int offsetX, int offsetY)
    {
        // Offsets that fall outside the 4×4 grid are ignored, so edge tiles test only their inner
        // neighbours.
        if (x + offsetX >= 0 && x + offsetX < FIELD_SIZE && y + offsetY >= 0 && y + offsetY < FIELD_SIZE)
        {
            ExchangeItems(CoordsToId(x + offsetX, y + offsetY));
        }
    }

    int CoordsToId(int x, int y)
    {
        return y * FIELD_SIZE + x;
    }

    void ExchangeItems(int neighbourCellId)
    {
        if(cells[neighbourCellId].currentPart == null)
        {
            AudioManager.Instance.PlaySound("Tap");
            cells[id].currentPart.transform.DOLocalMove(cells[neighbourCellId].transform.localPosition, 0.5f).OnComplete(delegate
            {
                CheckItems();
            });
            // The mapping changes before the tween ends, so the next click already sees the new
            // layout.
            cells[neighbourCellId].currentPart = cells[id].currentPart;
            cells[id].currentPart = null;
        }
    }

    void CheckItems()
    {
        for (int i = 0; i < cells.Length; i++)
        {
            if(cells[i].currentPart == null || cells[i].IsValidPart() == false)
            {
                break;
            }
            // Reaching the second-to-last index without a break means every cell but the last
            // holds its valid tile; the last cell is never checked.
            if(i == cells.Length - 2)
            {
                part15.DOFade(1, 0.5f).OnComplete(delegate
                {
                    button.HideField();
                    enabled = false;
                });
                break;
            }
        }
    }

    public void Reset()
    {
        AudioManager.Instance.PlaySound("Tap");
        for (int i = 0; i < cells.Length; i++)
        {
            if (cells[i].currentPart != null)
            {
                // Running moves are stopped before Restart puts each tile back, so a tween can't
                // pull it away again.
                cells[i].currentPart.transform.DOKill();
            }
            cells[i].Restart();
        }
    }
}
