/*
 * Slider button with seven positions: each click completes the tutorial star, advances state from
 * 0 to 6 and then back to 0, tweens to that state's local y and asks the controller to check all
 * buttons.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level087Button : MonoBehaviour, IPointerClickHandler
{
    public int state;
    public int validState;
    public Level087ButtonController btnController;
    public TutorialStar star;

    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        star.Complete();
        // Killing running tweens lets a quick second click retarget the move instead of competing
        // with the first.
        transform.DOKill();
        AudioManager.Instance.PlaySound("Tap");

        if (state < 6)
            state++;
        else
            state = 0;

        // Positions rise about 0.3 per step, from -0.92 at state 0 to 0.89 at state 6.
        switch (state)
        {
            case 0:
                transform.DOLocalMoveY(-0.92f, 0.3f);
                break;
            case 1:
                transform.DOLocalMoveY(-0.61f, 0.3f);
                break;
            case 2:
                transform.DOLocalMoveY(-0.3f, 0.3f);
                break;
            case 3:
                transform.DOLocalMoveY(0f, 0.3f);
                break;
            case 4:
                transform.DOLocalMoveY(0.29f, 0.3f);
                break;
            case 5:
                transform.DOLocalMoveY(0.59f, 0.3f);
                break;
            case 6:
                transform.DOLocalMoveY(0.89f, 0.3f);
                break;
        }

        btnController.CheckButtons();
    }

    public bool IsValid()
    {
        if (state.Equals(validState))
            return true;

        return false;
    }
}
