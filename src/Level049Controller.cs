/*
 * Builds and manages a grid swap puzzle. Start allocates a maxRows by maxColumn array, and
 * FillCells pairs each cell with an item by child order, then fades the field in. Level049Item
 * swaps items between adjacent cells and calls CheckCombination, which completes the level once
 * every cell in cellsLine holds its valid item. Reset, called by the item after too many drags,
 * restores the starting layout.
 */
using DG.Tweening;
using UnityEngine;

public class Level049Controller : MonoBehaviour
{
    public Level049Cell[,] cells;
    public Transform itemWrapper;
    public Transform cellsWrapper;
    public int maxRows;
    public int maxColumn;
    public LocationController controller;
    public SpriteRenderer setka;
    public SpriteRenderer label;
    public SpriteRenderer cover;
    public Level049Cell[] cellsLine;
    public bool isComplete;
    
    public int steps { get; set; }

    // Start is called before the first frame update
    void Start()
    {
        steps = 0;
        cells = new Level049Cell[maxRows, maxColumn];
        FillCells();
    }

    private void ShowHideField(float alpha, bool isActive, float delay)
    {
        // The item, cover and label fades run in OnStart, so they wait for the same delay as the
        // grid. Colliders toggle at that same moment, so items can't be dragged before the fade-in
        // begins.
        setka.DOFade(alpha, 1f).SetDelay(delay).OnStart(() =>
        {
            for (int i = 0; i < maxRows; i++)
            {
                for (int j = 0; j < maxColumn; j++)
                {
                    cells[i, j].currentItem.GetComponent<SpriteRenderer>().DOFade(alpha, 1f);
                    cells[i, j].currentItem.GetComponent<Collider2D>().enabled = isActive;
                }
            }

            cover.DOFade(alpha, 1f);
            label.DOFade(alpha, 1f);
        });
    }

    private void FillCells()
    {
        for (int i = 0; i < maxRows; i++)
        {
            for (int j = 0; j < maxColumn; j++)
            {
                // Children are read row by row: with maxColumn 3, cell [1,2] uses child index 1 *
                // 3 + 2 = 5 in both wrappers, so both wrappers must list their children in
                // matching order.
                cells[i, j] = cellsWrapper.GetChild(i * maxColumn + j).GetComponent<Level049Cell>();
                cells[i, j].currentItem = itemWrapper.GetChild(i * maxColumn + j).GetComponent<Level049Item>();
                cells[i, j].currentItem.row = i;
                cells[i, j].currentItem.column = j;
            }
        }
        
        ShowHideField(1f, true, 1.5f);
    }

    public void Reset()
    {
        GameManager.Instance.currentLocationController.Shake(1f, 0.3f);
        // Swaps change only references and row and column values, not child order, so re-reading
        // the children restores the original pairing before items move back to their start
        // positions. This also reschedules the 1.5 s fade-in.
        FillCells();
        
        for (int i = 0; i < maxRows; i++)
        {
            for (int j = 0; j < maxColumn; j++)
            {
                cells[i, j].currentItem.transform.localPosition = cells[i, j].currentItem.StartPos;
            }
        }

        steps = 0;
    }

    public void CheckCombination()
    {
        // The loop stops at the first wrong cell; reaching the last index means every cell
        // matched.
        for (int i = 0; i < cellsLine.Length; i++)
        {
            if (!cellsLine[i].IsValid())
                break;

            if (i == cellsLine.Length - 1)
            {
                isComplete = true;
                OpenDoor();
            }
        }
    }

    private void OpenDoor()
    {
        for (int i = 0; i < cellsLine.Length; i++)
        {
            cellsLine[i].currentItem.transform.position = cellsLine[i].transform.position;
        }

        ShowHideField(0f, false, 0f);
        enabled = false;
        AudioManager.Instance.PlaySound("Leaves");
        controller.CompleteLevel();
    }
}
