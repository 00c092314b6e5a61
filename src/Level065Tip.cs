/*
 * Knife-cut interaction. It shows two stars and completes one when the knife is picked up.
 * Clicking this object with the knife selected moves the knife to a start point beside it, then
 * sweeps it along the cut while this sprite fades in and a rip sound plays. The knife is used up
 * at the end.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level065Tip : MonoBehaviour, IPointerClickHandler
{
    public Entity knifeEntity;
    public TutorialStar starKnife;
    public TutorialStar starCutBorder;

    private void Start()
    {
        starKnife.StartShow();
        starCutBorder.StartShow();
        knifeEntity.onPickup += () => starKnife.Complete();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        var selectedCell = InventoryController.Instance.GetSelectedCell();
        if (selectedCell != null && selectedCell.GetEntity().Equals(knifeEntity))
        {
            // The collider is disabled and the border star completed at once, so the cut can only
            // start once.
            GetComponent<Collider2D>().enabled = false;
            starCutBorder.Complete();
            knifeEntity.transform.DOScale(150, 0.5f).OnComplete(
                () =>
                {
                    knifeEntity.transform.DOScale(60, 0.3f);
                });
            knifeEntity.transform.DORotate(new Vector3(0, 0, 100), 0.8f);
            // Offsets are relative to this object. The knife goes to +0.13, +0.27, then cuts to
            // +0.6, −0.2, a stroke of 0.47 right and 0.47 down.
            knifeEntity.transform.DOMove(new Vector2(transform.position.x + 0.13f, transform.position.y + 0.27f), 0.8f).OnComplete(
                () =>
                {
                    knifeEntity.transform.DOMove(new Vector2(transform.position.x + 0.6f, transform.position.y - 0.2f), 0.8f).OnStart(
                        () =>
                        {
                            // The cut sprite starts fading in 0.3 s into the 0.8 s stroke and is
                            // fully visible 0.7 s in.
                            GetComponent<SpriteRenderer>().DOFade(1, 0.4f).SetDelay(0.3f);
                            AudioManager.Instance.PlaySound("CottonRip");
                        }).OnComplete(() =>
                        {
                            knifeEntity.Use();
                            this.enabled = false;
                        });
                });
        }
    }
}
