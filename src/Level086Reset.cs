/*
 * Reset button that completes its tutorial star on each click and asks the screen to reset, which
 * the screen ignores once the board is complete.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level086Reset : MonoBehaviour, IPointerClickHandler
{
    public Level086Screen screen;
    public TutorialStar starReset;

    private void Start()
    {
        starReset.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        starReset.Complete();
        screen.Reset();
    }
}
