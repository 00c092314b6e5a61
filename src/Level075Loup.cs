/*
 * Assembles an item from three parts. Clicking this object while one of the parts is selected in
 * the inventory flies that part onto it, consumes it and fades in the matching placeholder sprite.
 * After each fade, CheckLoup looks at all three placeholders. Once every one is visible, the
 * finished item fades in, the placeholders and this object are hidden, and the item goes into the
 * inventory. Stars 0–2 complete when the parts are picked up, and star 3 when the finished item
 * is.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level075Loup : MonoBehaviour, IPointerClickHandler
{
    public Entity part;
    public Entity part1;
    public Entity part2;
    public SpriteRenderer loupPart;
    public SpriteRenderer loupPart1;
    public SpriteRenderer loupPart2;
    public SpriteRenderer loupEntity;

    /// <summary>
    /// Needs at least four entries, because Start wires indices 0–3 to pickups.
    /// </summary>
    public TutorialStar[] stars;
    private void Start()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].StartShow();
        }
        part.onPickup += () => stars[0].Complete();
        part1.onPickup += () => stars[1].Complete();
        part2.onPickup += () => stars[2].Complete();

        loupEntity.GetComponent<Entity>().onPickup += () => stars[3].Complete();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        // Each branch runs the same sequence for its own part. The part scales up to 150 then down
        // to 70, turns upright and moves to 0.4 right of and 0.1 above this object at z −0.1. Only
        // when the move ends is the part used and its placeholder faded in.
        if (cell != null && cell.GetEntity().Equals(part))
        {
            part.transform.DOScale(150, 0.5f).OnComplete(delegate () { part.transform.DOScale(70, 0.3f); });
            part.transform.DORotate(new Vector3(0, 0, 0), 0.8f);
            part.transform.DOMove(new Vector3(transform.position.x + 0.4f, transform.position.y + 0.1f, -0.1f), 0.8f).OnComplete(delegate ()
            {
                part.Use();
                loupPart.DOFade(1f, 0.5f).OnComplete(delegate () { CheckLoup(); });
                AudioManager.Instance.PlaySound("Tap");
            });
        }
        else if (cell != null && cell.GetEntity().Equals(part1))
        {
            part1.transform.DOScale(150, 0.5f).OnComplete(delegate () { part1.transform.DOScale(70, 0.3f); });
            part1.transform.DORotate(new Vector3(0, 0, 0), 0.8f);
            part1.transform.DOMove(new Vector3(transform.position.x + 0.4f, transform.position.y + 0.1f, -0.1f), 0.8f).OnComplete(delegate ()
            {
                part1.Use();
                loupPart1.DOFade(1f, 0.5f).OnComplete(delegate () { CheckLoup(); });
                AudioManager.Instance.PlaySound("Tap");
            });
        }
        else if (cell != null && cell.GetEntity().Equals(part2))
        {
            part2.transform.DOScale(150, 0.5f).OnComplete(delegate () { part2.transform.DOScale(70, 0.3f); });
            part2.transform.DORotate(new Vector3(0, 0, 0), 0.8f);
            part2.transform.DOMove(new Vector3(transform.position.x + 0.4f, transform.position.y + 0.1f, -0.1f), 0.8f).OnComplete(delegate ()
            {
                part2.Use();
                loupPart2.DOFade(1f, 0.5f).OnComplete(delegate () { CheckLoup(); });
                AudioManager.Instance.PlaySound("Tap");
            });
        }
    }

    private void CheckLoup()
    {
        // A placeholder alpha above zero is read as that part having been placed. Because
        // CheckLoup runs after the fade to 1, the part just placed always passes, and the item
        // appears only when the other two also have.
        if (loupPart.color.a > 0)
        {
            if (loupPart1.color.a > 0)
            {
                if (loupPart2.color.a > 0)
                {
                    GetComponent<Collider2D>().enabled = false;
                    loupEntity.DOFade(1f, 0.5f).OnComplete(delegate ()
                    {
                        loupPart.gameObject.SetActive(false);
                        loupPart1.gameObject.SetActive(false);
                        loupPart2.gameObject.SetActive(false);
                        gameObject.SetActive(false);
                        loupEntity.GetComponent<Entity>().PushToInventory(false);
                    });
                    this.enabled = false;
                }
            }
        }
    }
}
