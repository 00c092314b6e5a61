/*
 * Grid cell in a move-the-button puzzle. A cell holding a child button selects or deselects it
 * through the shared cell controller, and an empty cell receives the currently selected button.
 * Clicks are ignored once the controller reports completion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level083Cell : MonoBehaviour, IPointerClickHandler 
{
	public Level083CellController cellController;
	public TutorialStar star;
	public bool isUsed;

	void Start()
	{
		if (star != null)
		{
			star.StartShow ();
		}
	}

	public void ClickOnCell ()
	{
		AudioManager.Instance.PlaySound ("Tap");
		if (transform.childCount > 0)
		{
			if (star != null)
			{
				star.Complete ();
			}
			Transform button = transform.GetChild (0);
			if (!isUsed)
			{
				// Only one button can be selected at a time; tapping another filled cell while one
				// is active does nothing.
				if (cellController.ActiveButton == null)
				{
					isUsed = true;
					button.transform.DOScale (0.7f, 0.2f);
					cellController.PutButton(button);
				}
			}
			else
			{
				isUsed = false;
				button.transform.DOScale (1f, 0.2f);
				cellController.ClearActiveButton ();
			}
		}
		else
		{
			if (cellController.ActiveButton != null)
			{
				Transform currentButton = cellController.ActiveButton;
				// Reparenting and zeroing the local position snaps the button to this cell's
				// centre.
				currentButton.parent = this.transform;
				currentButton.localPosition = Vector3.zero;
				currentButton.transform.DOScale (1f, 0.1f);
				cellController.ClearActiveButton ();
			}
		}
	}

	/// <summary>
	/// Reports occupancy as "1" when the cell has any child and "0" otherwise.
	/// </summary>
	public string GetState()
	{
		if (transform.childCount > 0)
		{
			return "1";
		}
		return "0";
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		if (!cellController.IsComplete)
		{
			ClickOnCell ();
		}
	}
}
