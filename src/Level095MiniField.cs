/*
 * Each click clears the field star and has Level095PartController show the full field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level095MiniField : MonoBehaviour, IPointerClickHandler
{
    public Level095PartController partsController;
    public TutorialStar starField;

    void Start()
    {
        starField.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        starField.Complete();
        partsController.ShowField();
    }
}
