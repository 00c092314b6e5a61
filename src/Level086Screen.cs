/*
 * Board puzzle in which every point of a 3x3 grid must be activated, each move limited to cells
 * reachable by a chess-like piece. On a click, ActivePoints disables all colliders, checks for
 * completion, advances the piece in the order Horse, Elephant, Rook and back, and re-enables only
 * the colliders that piece can reach from the clicked cell. Reset restarts from points[6] with the
 * Horse, and CheckBoard opens the door once all points are active.
 */
using UnityEngine;
using DG.Tweening;

public class Level086Screen : MonoBehaviour
{
    private const int maxSize = 3;
    private int figureId;
    private bool isComplete;

    /// <summary>
    /// Filled in Start from points in row-major order, so points needs at least nine entries.
    /// </summary>
    public Level086Point[,] cells = new Level086Point[maxSize, maxSize];
    public Level086Point[] points;
    public SpriteRenderer[] figures;

    public Transform door;
    public LocationController controller;

    void Start()
    {
        for (int i = 0; i < maxSize; i++)
        {
            for (int j = 0; j < maxSize; j++)
            {
                // Row i, column j maps to points[3i + j]; e.g. points[6] is row 2, column 0.
                cells[i, j] = points[maxSize * i + j];
            }
        }
    }

    public void ActivePoints(int row, int column)
    {
        // Every collider goes off first, including those of inactive points, so only the moves
        // enabled below can be clicked next.
        for (int i = 0; i < points.Length; i++)
            points[i].GetComponent<Collider2D>().enabled = false;

        CheckBoard();

        if (!isComplete)
        {
            // The piece advances before moves are computed, so a click made while the Horse is
            // shown switches to the Elephant and offers its moves.
            if (figureId < (int)Figures.Rook)
                figureId++;
            else
                figureId = (int)Figures.Horse;

            ChangeFigure();

            switch (figureId)
            {
                case (int)Figures.Horse:
                    Horse(Direction.Left, row, column);
                    Horse(Direction.Right, row, column);
                    break;
                case (int)Figures.Elephant:
                    Elephant(Direction.Left, row, column);
                    Elephant(Direction.Right, row, column);
                    break;
                case (int)Figures.Rook:
                    Rook(Direction.Left, row, column);
                    Rook(Direction.Top, row, column);
                    Rook(Direction.Right, row, column);
                    Rook(Direction.Bottom, row, column);
                    break;
            }
        }
    }

    /// <summary>
    /// Knight jumps toward the given side: two columns and one row, or one column and two rows.
    /// From row 2, column 0, the right side yields row 1, column 2 and row 0, column 1; the other
    /// targets fall off the board. From the centre every jump leaves the board.
    /// </summary>
    private void Horse(Direction direction, int row, int column)
    {
        switch (direction)
        {
            case Direction.Left:
                int cellColumn = column - 2;
                int cellRow;

                cellRow = row - 1;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 1;
                ActiveCollider(cellRow, cellColumn);

                cellColumn = column - 1;

                cellRow = row - 2;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 2;
                ActiveCollider(cellRow, cellColumn);
                break;

            case Direction.Right:
                cellColumn = column + 2;

                cellRow = row - 1;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 1;
                ActiveCollider(cellRow, cellColumn);

                cellColumn = column + 1;

                cellRow = row - 2;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 2;
                ActiveCollider(cellRow, cellColumn);
                break;
        }
    }

    /// <summary>
    /// Diagonal steps of one and two cells on the given side; from row 1, column 1 the one-step
    /// diagonals are on the board and the two-step ones are not.
    /// </summary>
    private void Elephant(Direction direction, int row, int column)
    {
        switch (direction)
        {
            case Direction.Left:
                int cellColumn = column - 1;
                int cellRow;

                cellRow = row - 1;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 1;
                ActiveCollider(cellRow, cellColumn);

                cellColumn = column - 2;

                cellRow = row - 2;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 2;
                ActiveCollider(cellRow, cellColumn);
                break;

            case Direction.Right:
                cellColumn = column + 1;

                cellRow = row - 1;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 1;
                ActiveCollider(cellRow, cellColumn);

                cellColumn = column + 2;

                cellRow = row - 2;
                ActiveCollider(cellRow, cellColumn);
                cellRow = row + 2;
                ActiveCollider(cellRow, cellColumn);
                break;
        }
    }

    /// <summary>
    /// Straight steps of one and two cells; Top increases the row and Bottom decreases it.
    /// </summary>
    private void Rook(Direction direction, int row, int column)
    {
        switch (direction)
        {
            case Direction.Left:
                int cellColumn = column - 1;
                int cellRow = row;
                ActiveCollider(cellRow, cellColumn);

                cellColumn = column - 2;
                ActiveCollider(cellRow, cellColumn);
                break;

            case Direction.Top:
                cellColumn = column;
                cellRow = row + 1;
                ActiveCollider(cellRow, cellColumn);

                cellRow = row + 2;
                ActiveCollider(cellRow, cellColumn);
                break;

            case Direction.Right:
                cellRow = row;
                cellColumn = column + 1;
                ActiveCollider(cellRow, cellColumn);

                cellColumn = column + 2;
                ActiveCollider(cellRow, cellColumn);
                break;

            case Direction.Bottom:
                cellColumn = column;
                cellRow = row - 1;
                ActiveCollider(cellRow, cellColumn);

                cellRow = row - 2;
                ActiveCollider(cellRow, cellColumn);
                break;
        }
    }

    /// <summary>
    /// Targets outside 0..2 in either index are ignored, which lets the move methods list every
    /// offset without checking bounds.
    /// </summary>
    private void ActiveCollider(int row, int column)
    {
        if (column >= 0 && column < maxSize && row >= 0 && row < maxSize)
            cells[row, column].GetComponent<Collider2D>().enabled = true;
    }

    private void ChangeFigure()
    {
        // Every figure fades out, then the current one fades in after 0.2 s, so figures needs at
        // least three entries.
        for (int i = 0; i < maxSize; i++)
            figures[i].DOFade(0f, 0.2f);

        switch (figureId)
        {
            case (int)Figures.Horse:
                figures[(int)Figures.Horse].DOFade(1, 0.3f).SetDelay(0.2f);
                break;
            case (int)Figures.Elephant:
                figures[(int)Figures.Elephant].DOFade(1, 0.3f).SetDelay(0.2f);
                break;
            case (int)Figures.Rook:
                figures[(int)Figures.Rook].DOFade(1, 0.3f).SetDelay(0.2f);
                break;
        }
    }

    public void Reset()
    {
        // Does nothing once the board is complete.
        if (!isComplete)
        {
            AudioManager.Instance.PlaySound("Tap");
            figureId = (int)Figures.Horse;
            ChangeFigure();

            for (int i = 0; i < points.Length; i++)
                points[i].Reset();

            // Point 6 (row 2, column 0) becomes the starting point; points 1 and 5 are its knight
            // targets, matching the Horse shown.
            points[6].GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(() =>
            {
                points[1].GetComponent<Collider2D>().enabled = true;
                points[5].GetComponent<Collider2D>().enabled = true;
            });

            points[6].isActive = true;
        }
    }

    private void CheckBoard()
    {
        // Stops at the first inactive point; the door opens only if every point is active. Because
        // ActivePoints disabled all colliders just before, a finished board leaves nothing
        // clickable.
        for (int i = 0; i < points.Length; i++)
        {
            if (!points[i].isActive)
                break;

            if (i == points.Length - 1)
            {
                isComplete = true;

                // The door starts moving after 1 s, plays its sound as it starts and completes the
                // level when it stops.
                door.DOLocalMoveY(4f, 1f).SetDelay(1f).OnStart(() =>
                {
                    AudioManager.Instance.PlaySound("OpeningShutters");
                }).OnComplete(() =>
                {
                    controller.CompleteLevel();
                });
                this.enabled = false;
            }
        }
    }

    public enum Direction
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
    }

    public enum Figures
    {
        Horse = 0,
        Elephant = 1,
        Rook = 2,
    }
}
