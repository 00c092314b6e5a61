/*
 * Horn that, when pressed, tests the clock hands against the next target angle: a match plays
 * Accept and advances state, a miss plays Error. The collider stays off while the press animates
 * and comes back unless every angle has been matched, in which case the clock moves away and the
 * level completes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level089Horn : MonoBehaviour, IPointerClickHandler
{
    public int[] validAngles;
    public Transform tick1, tick2, clock;
    public LocationController controller;
    public TutorialStar starHorn;

    private int state;

    private void Start()
    {
        starHorn.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        starHorn.Complete();
        GetComponent<Collider2D>().enabled = false;

        transform.DOLocalMoveY(0, 0.2f).OnComplete(() =>
        {
            if (IsValidAngle(validAngles[state]))
            {
                AudioManager.Instance.PlaySound("Accept");
                state++;
            }
            else
                AudioManager.Instance.PlaySound("Error");

            transform.DOLocalMoveY(0.4f, 0.4f);

            if (state == validAngles.Length)
            {
                clock.DOLocalMoveY(6.5f, 1f).SetDelay(0.5f).OnComplete(() =>
                {
                    controller.CompleteLevel();
                });
            }
            else
                GetComponent<Collider2D>().enabled = true;
        });
    }

    private bool IsValidAngle(int validAngle)
    {
        // tick1 must be within 3 degrees of the target in world rotation, e.g. 27 to 33 for 30,
        // and tick2's local rotation strictly between 143 and 155.
        if (tick1.transform.eulerAngles.z >= validAngle - 3 && tick1.transform.eulerAngles.z <= validAngle + 3)
            if (tick2.transform.localEulerAngles.z > 143 && tick2.transform.localEulerAngles.z < 155)
                return true;

        return false;
    }
}
