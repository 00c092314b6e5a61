/*
 * Clickable point on the 3x3 board: the first click marks it active, fades it in and tells the
 * screen its row and column; clicks on an active point are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level086Point : MonoBehaviour, IPointerClickHandler
{
    public bool isActive;
    public int row, column;
    public Level086Screen screen;

    private Collider2D pointCollider;
    private SpriteRenderer pointSprite;

    void Start()
    {
        pointCollider = GetComponent<Collider2D>();
        pointSprite = GetComponent<SpriteRenderer>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isActive)
        {
            AudioManager.Instance.PlaySound("Tap");
            this.isActive = true;
            GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
            screen.ActivePoints(row, column);
        }
    }

    /// <summary>
    /// Uses the components cached in Start, fades the point out and disables its collider until the
    /// screen enables it again.
    /// </summary>
    public void Reset()
    {
        pointSprite.DOFade(0, 0.5f);
        pointCollider.enabled = false;
        isActive = false;
    }
}
