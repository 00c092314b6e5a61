/*
 * Timed reaction game. Lamps light one or two random buttons, and on each timer tick the held
 * buttons are compared with the lit ones. A match raises the score bar by 0.1 and a miss lowers
 * it, and the tick interval shortens as the score rises. After each check a new round is queued.
 * Once the score exceeds 2, the game stops, clears the lamps, locks the buttons and completes the
 * level. Buttons report holding through their isUsed flag, which this class polls.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Level064BtnController : MonoBehaviour
{
    public Level064Button[] buttons;
    public Level064Lamp[] lamps;
    public LocationController controller;
    public Transform scaleLine;

    /// <summary>
    /// Target buttons for the current round: one or two entries, and two are always distinct.
    /// </summary>
    private List<Level064Button> validCombinations = new List<Level064Button>(2);
    /// <summary>
    /// Seconds between checks while the score is below 0.5. Also the first interval after Start.
    /// </summary>
    private float timeToCheck = 3;
    private float time;
    /// <summary>
    /// The score also serves directly as scaleLine's Y scale.
    /// </summary>
    private float score;
    private float points;
    private bool isEnd;

    void Start()
    {
        points = 0.1f;
        time = timeToCheck;
        CreateCombination();
    }

    public void CreateCombination()
    {
        ClearCombination();
        AudioManager.Instance.PlaySound("Beep");
        // Random.Range with ints excludes its upper bound, so each round picks one or two targets.
        var combinationCount = Random.Range(1, 3);
        for (int i = 0; i < combinationCount; i++)
        {
            // Picks an index from 0 to 8, so buttons and lamps need at least nine entries, with
            // lamps[i] belonging to buttons[i].
            var rndButton = Random.Range(0, 9);
            if (i > 0)
            {
                // The second target is redrawn until it differs from the first.
                do
                {
                    rndButton = Random.Range(0, 9);
                }
                while (validCombinations[0] == buttons[rndButton]);
            }
            validCombinations.Add(buttons[rndButton]);
            lamps[rndButton].Show();
        }
    }

    public void ClearCombination()
    {
        validCombinations.Clear();
        for (int i = 0; i < lamps.Length; i++)
        {
            lamps[i].Hide();
        }
    }

    public void CheckActiveCombinations()
    {
        var activeButtons = new List<Level064Button>();
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].isUsed)
            {
                activeButtons.Add(buttons[i]);
            }
        }

        // The held count must equal the target count. Any extra or missing held button counts as a
        // miss.
        if (activeButtons.Count == validCombinations.Count)
        {
            if (validCombinations.Count > 1)
            {
                // Both held buttons are distinct, and each must be one of the two targets. With
                // equal counts, this means the sets match in either order.
                if (activeButtons[0].Equals(validCombinations[0]) ||
                    activeButtons[0].Equals(validCombinations[1]))
                {
                    if (activeButtons[1].Equals(validCombinations[0]) ||
                       activeButtons[1].Equals(validCombinations[1]))
                    {
                        IsRight();
                    }
                    else
                    {
                        DontRight();
                    }
                }
                else
                {
                    DontRight();
                }
            }
            else
            {
                if (activeButtons[0].Equals(validCombinations[0]))
                {
                    IsRight();
                }
                else
                {
                    DontRight();
                }
            }
        }
        else
        {
            DontRight();
        }

        // A new round is queued 0.5 s after every check, whether it was a hit or a miss.
        Invoke("CreateCombination", 0.5f);
    }
    
    private void IsRight()
    {
        // Hits add 0.1 each until the score reaches the 2.2 cap. Roughly twenty hits with no
        // misses push the score past the end threshold of 2 that Update checks.
        if (score < 2.2f)
        {
            score += points;
            scaleLine.DOScaleY(score, 0.2f);
        }
    }

    private void DontRight()
    {
        // A miss subtracts 0.1. Anything under 0.1 then snaps to 0, so float drift leaves no tiny
        // remainder. At 0, misses change nothing.
        if (score > 0)
        {
            score -= points;

            if (score < 0.1f)
            {
                score = 0;
            }

             scaleLine.DOScaleY(score, 0.2f);
        }
    }

    private void Update()
    {
        if (!isEnd)
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                // The next interval comes from the score: under 0.5 gives 3 s, 0.5–1 gives 2.4 s,
                // 1–1.5 gives 2 s, 1.5–2 gives 1.8 s, and 2 or more gives 1.4 s. For example, a
                // score of 1.2 means checks every 2 s.
                if (score >= 0.5f && score < 1f)
                {
                    time = 2.4f;
                }
                else if (score >= 1f && score < 1.5f)
                {
                    time = 2f;
                }
                else if (score >= 1.5f && score < 2f)
                {
                    time = 1.8f;
                }
                else if (score >= 2f)
                {
                    time = 1.4f;
                }
                else
                {
                    time = timeToCheck;
                }
                CheckActiveCombinations();
            }

            // Tested every frame after the tick, so the hit that lifts the score past 2 ends the
            // game in that same frame.
            if (score > 2)
            {
                isEnd = true;
                // Cancelling the pending CreateCombination keeps new lamps from lighting after the
                // end.
                CancelInvoke();

                AudioManager.Instance.PlaySound("Magic");

                ClearCombination();
                // The bar flashes to its full 2.2 and then shrinks back to 0.
                scaleLine.DOScaleY(2.2f, 0.1f).OnComplete(
                    () =>
                    {
                        scaleLine.DOScaleY(0, 0.5f);
                    });
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i].GetComponent<Collider2D>().enabled = false;
                }
                OpenDoor();
            }
        }
    }
    private void OpenDoor()
    {
        controller.CompleteLevel();
    }
}
