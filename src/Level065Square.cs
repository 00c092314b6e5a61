/*
 * Toggle tile. Each click flips its state between 0 and 1 with a fade in or out, then asks the
 * controller to recheck every tile. A tile counts as solved when its state equals validState.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level065Square : MonoBehaviour, IPointerClickHandler
{
    private int state;
    public int validState;
    public Level065SquareController squareController;

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        // Killing the running tween first lets a quick second click reverse a fade partway
        // through, so two fades never run at once.
        GetComponent<SpriteRenderer>().DOKill(false);

        switch (state)
        {
            case 0:
                GetComponent<SpriteRenderer>().DOFade(1, 0.3f);
                state = 1;
                break;

            case 1:
                GetComponent<SpriteRenderer>().DOFade(0, 0.3f);
                state = 0;
                break;
        }
        squareController.CheckSquares();
    }

    public bool IsValidState()
    {
        if (validState == state)
            return true;

        return false;
    }
}
