/*
 * A click puts every tile back in its starting cell and position through the cell controller.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level099Reset : MonoBehaviour, IPointerClickHandler {
    public Level099CellController cellController;

    public void OnPointerClick(PointerEventData eventData)
    {
        Reset();
    }

    public void Reset()
    {
        cellController.Reset();
    }
}
