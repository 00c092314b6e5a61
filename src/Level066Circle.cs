/*
 * Rotating ring. A click while no rotation is running takes the part sitting at the centre slot
 * and parents it to this ring. The ring then turns to the next of four fixed angles, carrying the
 * part with it. After the tween, the controller checks the puzzle and clears its moving flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level066Circle : MonoBehaviour, IPointerClickHandler
{
    public Level066CircleController circleController;
    private int state;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!circleController.IsMoving)
        {
            var part = circleController.GetCenterPart();
            if (part != null)
            {
                AudioManager.Instance.PlaySound("Tap");
                // Parenting makes the part inherit the ring's rotation, which moves it out of the
                // centre slot.
                part.parent = transform;

                // state tracks the quarter turn: 0 goes to 90°, 1 to 180°, 2 to 270°, and 3 back
                // to 0°, then the cycle repeats.
                switch (state)
                {
                    case 0:
                        transform.DORotate(new Vector3(0, 0, 90), 0.5f).OnComplete(() => OnCompleteRotate());
                        state++;
                        break;

                    case 1:
                        transform.DORotate(new Vector3(0, 0, 180), 0.5f).OnComplete(() => OnCompleteRotate());
                        state++;
                        break;

                    case 2:
                        transform.DORotate(new Vector3(0, 0, 270), 0.5f).OnComplete(() => OnCompleteRotate());
                        state++;
                        break;

                    case 3:
                        transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(() => OnCompleteRotate());
                        state = 0;
                        break;
                }
            }
        }
    }

    private void OnCompleteRotate()
    {
        circleController.CheckPuzzle();
        circleController.IsMoving = false;
    }
}
