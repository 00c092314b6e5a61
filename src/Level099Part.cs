/*
 * A sliding tile. On a click it has the controller locate it and then tries its four neighbouring
 * grid positions, where only an empty neighbour takes the tile. Its start position is kept for
 * reset.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level099Part : MonoBehaviour ,IPointerClickHandler
{
    public Level099CellController cellController;
    Vector2 prePos;
    Vector2 startPos;

    void Start()
    {
        startPos = transform.localPosition;
    }
    
    public void RestartPart()
    {
        transform.localPosition = startPos;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        cellController.GetCellByMatrixCoords(this);
        cellController.CheckCell(0, -1);
        cellController.CheckCell(-1, 0);
        cellController.CheckCell(0, 1);
        cellController.CheckCell(1, 0);
    }
}
