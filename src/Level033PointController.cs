/*
 * Opens the door once every point is fully lit. It then completes the tutorial stars on both
 * buttons and switches off both buttons' colliders, and the level completes after the door rises
 * to local y 3.7.
 */
using UnityEngine;
using DG.Tweening;

public class Level033PointController : MonoBehaviour
{
    public SpriteRenderer[] points;
    public Transform door;
    public LocationController controller;
    public Collider2D leftBtn;
    public Collider2D rightBtn;

    public void CheckPoints()
    {
        for (int i = 0; i < points.Length; i++)
        {
            Color color = points[i].color;
            // Any point under full alpha stops the check. Only reaching the last index with every
            // point at 1 opens the door.
            if (color.a < 1f)
                break;
            else if (i == points.Length - 1)
            {
                // Both collider objects must carry a Level033Button for these star lookups.
                leftBtn.GetComponent<Level033Button>().star.Complete();
                rightBtn.GetComponent<Level033Button>().star.Complete();
                leftBtn.enabled = rightBtn.enabled = false;
                AudioManager.Instance.PlaySound("OpeningShutters");
                door.DOLocalMoveY(3.7f, 1f).OnComplete(() => { controller.CompleteLevel(); });
            }
        }
    }
}
