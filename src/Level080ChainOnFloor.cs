/*
 * Floor spot that produces the chain. Stars for the hook and the chain show at start, and each
 * completes on pickup. Clicking here with the hook selected first flies the hook to a point 0.15
 * left of and 0.35 above this object, spinning it and pulsing its scale. After that it fades this
 * sprite out, fades chainEntity in and uses up the hook.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level080ChainOnFloor : MonoBehaviour, IPointerClickHandler
{
    public Entity hookEntity;
    public Entity chain;
    public SpriteRenderer chainEntity;
    public TutorialStar starHookEntity;
    public TutorialStar starChain;

    void Start()
    {
        starChain.StartShow ();
        starHookEntity.StartShow ();
        hookEntity.onPickup += delegate
        {
            starHookEntity.Complete ();
        };

        chain.onPickup += delegate
        {
            starChain.Complete ();
        };
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        InventoryCell SelectedCell = InventoryController.Instance.GetSelectedCell ();
        if (SelectedCell != null && SelectedCell.GetEntity ().Equals (hookEntity))
        {
            GetComponent <Collider2D>().enabled = false;
            // Each DOScale sets all three axes to the given value, first 150, then 80.
            hookEntity.transform.DOScale (150f, 0.5f).OnComplete (delegate
            {
                hookEntity.transform.DOScale (80f, 0.3f);
            });
            hookEntity.transform.DORotate (new Vector3 (0f, 0f, 300f), 0.8f);
            hookEntity.transform.DOMove (new Vector2((transform.position.x - 0.15f), transform.position.y + 0.35f), 0.8f).OnComplete (delegate
            {
                GetComponent <SpriteRenderer>().DOFade (0f, 0.7f);
                chainEntity.DOFade (1f, 0.5f).OnComplete (delegate
                {
                    // The collider turns on only after the fade ends, so the chain cannot be
                    // picked up while still invisible.
                    chainEntity.GetComponent <Collider2D>().enabled = true;
                });
                hookEntity.Use ();
            });
        }
    }
}
