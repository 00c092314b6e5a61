/*
 * A box that opens on the first click and then hands out its tools one per click, in array order,
 * while the inventory has a free cell. Once the last tool is given, it stops taking clicks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level098Box : MonoBehaviour, IPointerClickHandler
{
    public Entity[] tools;
    public SpriteRenderer openedBox;
    public TutorialStar starBox;
    InventoryController inventory;
    int id;
    bool isOpen;

    void Start()
    {
        inventory = InventoryController.Instance;
        starBox.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isOpen)
        {
            isOpen = true;
            AudioManager.Instance.PlaySound("Tap");
            openedBox.DOFade(1, 0.5f);
        }
        else if (inventory.GetFreeCell() != null)
        {
            AudioManager.Instance.PlaySound("Magic");
            tools[id].PushToInventory(true);
            id++;
        }
        // With an empty tools array this already holds on the opening click.
        if (id == tools.Length)
        {
            starBox.Complete();
            GetComponent<Collider2D>().enabled = false;
            enabled = false;
        }
    }
}
