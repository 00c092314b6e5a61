/*
 * A knob that steps through five heights, one step per click, and reports whether it sits at its
 * valid step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Plugins;

public class Level057Controller : MonoBehaviour, IPointerClickHandler
{
    public int validState;
    public int currentState;

    public Level057MusicBox musicBox;

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        MoveController();
    }

    #endregion

    private void MoveController()
    {
        AudioManager.Instance.PlaySound("Tap");
        // Ending the running tween lets fast clicks head straight for the next height instead of
        // stacking moves.
        transform.DOKill();

        // currentState counts the move just made: from 0 the knob goes to -0.8 and becomes 1, and
        // from 4 it goes to 1.275 and wraps to 0. A value outside 0 to 4 matches no case and stays
        // as it is.
        switch (currentState)
        {
            case 0:
                transform.DOLocalMoveY(-0.8f, 0.3f);
                currentState++;
                break;
            case 1:
                transform.DOLocalMoveY(-0.295f, 0.3f);
                currentState++;
                break;
            case 2:
                transform.DOLocalMoveY(0.195f, 0.3f);
                currentState++;
                break;
            case 3:
                transform.DOLocalMoveY(0.785f, 0.3f);
                currentState++;
                break;
            case 4:
                transform.DOLocalMoveY(1.275f, 0.3f);
                currentState = 0;
                break;
        }
    }

    public bool IsValidPosition()
    {
        if (validState == currentState)
        {
            return true;
        }

        return false;
    }
}
