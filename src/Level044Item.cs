/*
 * A weight that can be dragged onto one of two scale pans. Dropped within 0.5 of a pan, it snaps
 * 0.3 above that pan, is taken off the other pan and added to this one. Dropped anywhere else, it
 * glides back to its start and is taken off both pans.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level044Item : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler {

    public int weight;
    public Level044Libra[] scalePans;
    private Vector3 startPos;

    public bool inScale;

    public TutorialStar star;

    void Start()
    {
        star.StartShow();
        // The start is kept as a world position because DOMove at the fallback also works in world
        // space.
        startPos = transform.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mousePosition.x, mousePosition.y, -0.1f);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        // Pan 0 is tested first, so a drop within 0.5 of both pans goes to pan 0.
        if (Vector2.Distance(scalePans[0].transform.position, transform.position) < 0.5f)
        {
            inScale = true;
            // Killing tweens stops a return glide still running from moving the item off the pan.
            transform.DOKill();
            transform.position = new Vector3(scalePans[0].transform.position.x, scalePans[0].transform.position.y + 0.3f, scalePans[0].transform.position.z - 0.01f);
            // Taking the item off the other pan first lets it move between pans without being on
            // both.
            scalePans[1].PopItem(this);
            scalePans[0].PushItem(this);
        }
        else if (Vector2.Distance(scalePans[1].transform.position, transform.position) < 0.5f)
        {
            inScale = true;
            transform.DOKill();
            // The item sits 0.3 above the pan and 0.01 in front of it.
            transform.position = new Vector3(scalePans[1].transform.position.x, scalePans[1].transform.position.y + 0.3f, scalePans[1].transform.position.z - 0.01f);
            scalePans[0].PopItem(this);
            scalePans[1].PushItem(this);
        }
        else
        {
            inScale = false;
            // The fallback removes the item from both pans, so an item dropped off the scale is on
            // neither.
            transform.DOMove(startPos, 0.5f);
            scalePans[0].PopItem(this);
            scalePans[1].PopItem(this);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        star.Complete();
        AudioManager.Instance.PlaySound("Tap");
    }
}
