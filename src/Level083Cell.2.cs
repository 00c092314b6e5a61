using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A clickable cell that toggles whether the currently held button is placed in it; after each
/// toggle the controller rebuilds and checks the board pattern.
/// </summary>
public class Level083Cell : MonoBehaviour, IPointerClickHandler
{
    public bool isBlack;
    public bool isUsed { get; set; }

    public SpriteRenderer additionalSprite;

    private Level083CellController cellController;

    private void Start()
    {
        cellController = transform.parent.GetComponent<Level083CellController>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks do nothing until a button has been picked via PutButton, and are ignored once the
        // puzzle is complete.
        if (cellController.ActiveButton != null && !cellController.IsComplete)
        {
            if (!isUsed)
            {
                AudioManager.Instance.PlaySound("PutCarddButton");
                isUsed = true;
                cellController.ActiveButton.gameObject.SetActive(false);
            }
            else
            {
                AudioManager.Instance.PlaySound("RemoveCardButton");
                isUsed = false;
                cellController.ActiveButton.gameObject.SetActive(true);
            }

            // PutValue must run before ClearActiveButton, because clearing resets every cell's
            // isUsed and the pattern would then always read as empty.
            cellController.PutValue();
            cellController.ClearActiveButton();
        }
    }

    public bool GetState()
    {
        return isUsed;
    }
}
