/*
 * Puzzle that reads which cells are occupied, matches that pattern against a list of target
 * patterns, reveals one cross per match and opens a door once every cross is visible. PutValue
 * joins each cell's state into one string and compares it only with entries whose cross is still
 * fully transparent, so each entry can be matched once; the cross fade then runs CheckCrosses.
 * ActiveButton is separate state: PutButton sets it, and ClearActiveButton clears it and also
 * marks every cell unused.
 */
using UnityEngine;
using DG.Tweening;

public class Level083CellController : MonoBehaviour
{
    public Level083Cell[] cells;
    /// <summary>
    /// Each entry is the concatenation of each cell's state, "1" occupied or "0" empty, e.g. two
    /// cells give "10"; crosses must have at least as many entries as validValue.
    /// </summary>
    public string[] validValue;
    public SpriteRenderer[] crosses;

    public Collider2D buttonCollider;
    public Transform door;
    public LocationController controller;

    public TutorialStar starCheckBtn;
    private string currentValue;

    public Transform ActiveButton { get; private set; }
    public bool IsComplete { get; private set; }

    void Start()
    {
        starCheckBtn.StartShow();
    }

    public void PutButton(Transform button)
    {
        ActiveButton = button;
    }

    public void ClearActiveButton()
    {
        ActiveButton = null;
        DeactiveAllCells();
    }

    public void DeactiveAllCells()
    {
        for (int i = 0; i < cells.Length; i++)
            cells[i].isUsed = false;
    }

    public void PutValue()
    {
        // Rebuilt from scratch on each call; three cells in states 1, 0, 1 give "101".
        currentValue = string.Empty;
        for (int i = 0; i < cells.Length; i++)
            currentValue += cells[i].GetState();

        for (int i = 0; i < validValue.Length; i++)
        {
            // Alpha 0 marks an entry not yet matched; matched entries are skipped, so a pattern
            // that already scored cannot score again through the same entry.
            if (crosses[i].color.a == 0)
            {
                if (currentValue.Equals(validValue[i]))
                {
                    AudioManager.Instance.PlaySound("Accept");
                    crosses[i].DOFade(1, 0.5f).OnComplete(() => {
                        CheckCrosses();
                    });
                    return;
                }
                else if (i == validValue.Length - 1)
                {
                    AudioManager.Instance.PlaySound("Error");
                }
            }
        }
    }

    private void CheckCrosses()
    {
        for (int i = 0; i < crosses.Length; i++)
        {
            // Any cross still transparent stops the scan; the door opens only when the last index
            // is reached, meaning every cross in the array is visible.
            if (crosses[i].color.a == 0)
                break;

            if (i == crosses.Length - 1)
            {
                starCheckBtn.Complete();
                buttonCollider.enabled = false;
                AudioManager.Instance.PlaySound("OpeningShutters");
                door.DOLocalMoveY(3.7f, 1f).OnComplete(() => {
                    IsComplete = true;
                    controller.CompleteLevel();
                });
                this.enabled = false;
            }
        }
    }
}
