/*
 * Switch that shows its tutorial star at start and forwards every click to the lamp controller,
 * which handles the effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level090Button : MonoBehaviour, IPointerClickHandler
{
    public Level090Lamp lampController;
    public TutorialStar starSwitch;

    private void Start()
    {
        starSwitch.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        lampController.ClickButton();
    }
}
