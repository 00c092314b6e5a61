using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A ring that turns a quarter step on each click until the controller reports the puzzle solved,
/// then asks the controller to check all rings.
/// </summary>
public class Level078Ring : MonoBehaviour, IPointerClickHandler
{
    public int currentState;
    public int validState;
    public Level078RingController ringController;
    public TutorialStar star;

    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!ringController.IsEnd)
        {
            Rotate();
        }
    }

    private void Rotate()
    {
        star.Complete();
        AudioManager.Instance.PlaySound("Tap");
        // currentState counts clicks modulo 4 and picks the angle before advancing: state 0 turns
        // to 0 and becomes 1, 1 turns to 270 and becomes 2, 2 turns to 180 and becomes 3, and 3
        // turns to 90 and becomes 0. validState is compared with this counter, not with the angle.
        switch (currentState)
        {
            case 0:
                transform.DORotate(Vector3.zero, 0.5f);
                currentState++;
                break;
            case 1:
                transform.DORotate(new Vector3(0,0,270), 0.5f);
                currentState++;
                break;
            case 2:
                transform.DORotate(new Vector3(0,0,180), 0.5f);
                currentState++;
                break;
            case 3:
                transform.DORotate(new Vector3(0, 0, 90), 0.5f);
                currentState = 0;
                break;
        }
        ringController.CheckRings();
    }

    public bool IsValidState()
    {
        if (currentState.Equals(validState))
        {
            return true;
        }
        return false;
    }
}
