/*
 * Closes the fragment field through Field, which toggles its state, without touching the star.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level043HideFieldButton : MonoBehaviour,IPointerClickHandler {

    public Level043Field fieldController;

    public void OnPointerClick(PointerEventData eventData)
    {
        fieldController.Field();
    }
}
