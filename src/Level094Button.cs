/*
 * A one-time button: the first click clears its star, disables its own collider and has
 * Level094PartController show the tile field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level094Button : MonoBehaviour, IPointerClickHandler
{
    public Level094PartController partController;
    public TutorialStar starBtn;

    void Start()
    {
        starBtn.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        starBtn.Complete();
        GetComponent<Collider2D>().enabled = false;
        partController.ShowField();
    }
}
