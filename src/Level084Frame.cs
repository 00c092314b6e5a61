/*
 * Frame that accepts inventory items by click: when the selected item equals one of
 * entityElements, that item flies into the matching slot in elements, is used, and its tutorial
 * star completes. Once every entity reference compares null, the torge collider is enabled and the
 * tutorial stars move on to it. HidePige fades the frame and its slots out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level084Frame : MonoBehaviour, IPointerClickHandler
{
    public Entity[] entityElements;
    public SpriteRenderer[] elements;
    public TutorialStar[] stars;
    public Collider2D torge;
    public TutorialStar starDoor;
    public TutorialStar starTongeDoor;

    private void Start()
    {
        starDoor.StartShow();
        for (int i = 0; i < stars.Length; i++)
            stars[i].StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        for (int i = 0; i < entityElements.Length; i++)
        {
            // Only the first matching index is handled before the loop breaks; with no selected
            // cell nothing happens.
            if (cell != null && cell.GetEntity().Equals(entityElements[i]))
            {
                stars[i].Complete();
                entityElements[i].transform.DOScale(150, 0.5f).OnComplete(() => {
                    entityElements[i].transform.DOScale(100, 0.3f);
                });
                entityElements[i].transform.DORotate(new Vector3(0, 0, 0), 0.8f);
                entityElements[i].transform.DOMove(elements[i].transform.position, 0.8f).OnComplete(() => {
                    // A zero-length fade shows the slot sprite at once; CheckElements runs 0.1 s
                    // after the item is used.
                    elements[i].DOFade(1, 0).OnComplete(()=> {
                        entityElements[i].Use();
                        Invoke("CheckElements", 0.1f);
                    });
                    AudioManager.Instance.PlaySound("AxeHit");
                });
                break;
            }
        }
    }

    private void CheckElements()
    {
        for (int i = 0; i < entityElements.Length; i++)
        {
            // Any remaining non-null entry ends the check without effect.
            if (entityElements[i] != null)
                break;

            if (i == entityElements.Length - 1)
            {
                torge.enabled = true;
                starTongeDoor.StartShow();
                starDoor.Complete();
            }
        }
    }

    public void HidePige()
    {
        GetComponent<SpriteRenderer>().DOFade(0f, 0.7f);
        for (int i = 0; i < elements.Length; i++)
            elements[i].DOFade(0f, 0.7f);
    }
}
