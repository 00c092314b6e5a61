/*
 * Runs a fishing rod as a small state machine driven by clicks and timed callbacks. A click out of
 * the water casts the rod, and a random 1 to 3.6 second wait then starts Nibble. Nibble bobs the
 * float and opens a 1.8 second window with isCaught set. A click in the water reels in, and it
 * shows the next catch only if that window was open.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level030Udochka : MonoBehaviour, IPointerClickHandler
{
    public bool inWater;
    public bool isCaught;
    float timeToNibble;
    public GameObject[] catchs;
    int catchId = 0;

    public TutorialStar starUdochkaInWater;
    public TutorialStar starKey;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!inWater)
        {
            // The first catch shown is just dismissed. The second is put in the inventory, which
            // ends the rod.
            if (catchs[0].activeSelf)
            {
                AudioManager.Instance.PlaySound("Tap");
                catchs[0].SetActive(false);
            }
            else if (catchs[1].activeSelf)
            {
                starUdochkaInWater.Complete();
                starKey.StartShow();
                catchs[1].GetComponent<Entity>().PushToInventory(false);
                gameObject.SetActive(false);
                enabled = false;
            }
            else
            {
                // This is the float overload of Random.Range, so the wait is any value from 1 to
                // 3.6 seconds.
                timeToNibble = Random.Range(1, 3.6f);
                inWater = true;
                transform.DOLocalMoveY(-1.37f, 0.5f).OnComplete(() => {
                    AudioManager.Instance.PlaySound("Water");
                    Invoke("Nibble", timeToNibble);
                });
            }
        }
        else
        {
            if (isCaught)
            {
                // catchId advances only on a successful reel, so the first success shows catchs[0]
                // and the second shows catchs[1].
                catchs[catchId].SetActive(true);
                catchId++;
            }
            AudioManager.Instance.PlaySound("Tap");
            // DOKill does not run completion callbacks. A reel during the cast drop therefore
            // never schedules Nibble, and CancelInvoke drops any pending Nibble or CancelNibble.
            transform.DOKill();
            transform.DOLocalMove(new Vector3(-0.89f, 0, -0.1f), 0.5f).OnComplete(() => {
                inWater = false;
            });
            isCaught = false;
            CancelInvoke();
        }
    }

    private void Nibble()
    {
        // Six 0.5 second yoyo loops bob the float for 3 seconds before the bite opens.
        transform.DOLocalMoveY(transform.localPosition.y - 0.1f, 0.5f).SetLoops(6, LoopType.Yoyo).OnComplete(() => {
            transform.DOLocalMoveY(transform.localPosition.y - 0.2f, 0.3f);
            isCaught = true;
            Invoke("CancelNibble", 1.8f);
        });
    }

    /// <summary>
    /// Closes the bite window and lifts the float back the 0.2 it dipped.
    /// </summary>
    private void CancelNibble()
    {
        isCaught = false;
        transform.DOLocalMoveY(transform.localPosition.y + 0.2f, 1f);
    }
}
