/*
 * A single click beeps, slides the cap up and then enables the battery's collider. It also stops
 * the tilt tracker, rotates its object upright, and turns off this button's collider so it works
 * only once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level073Button : MonoBehaviour, IPointerClickHandler {

    public Transform cap;
    public Collider2D battary;
    public Level073TillPhone tillController;

    public void OnPointerClick(PointerEventData eventData) {
        AudioManager.Instance.PlaySound("Beep");
        cap.DOLocalMoveY(0.55f, 0.5f).OnComplete(()=> {
            battary.enabled = true;
        });
        GetComponent<Collider2D>().enabled = false;
        tillController.enabled = false;
        tillController.transform.DORotate(Vector3.zero, 0.5f);
        enabled = false;
    }

}
