/*
 * Forwards a click on this button to the cell controller's PutValue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level083Button : MonoBehaviour, IPointerClickHandler 
{
	public Level083CellController cellController;

	public void OnPointerClick (PointerEventData eventData)
	{
		cellController.PutValue ();
	}
}
