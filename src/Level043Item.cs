/*
 * A draggable fragment that snaps into its matching slot. While dragged it follows the pointer,
 * held to local x from -2.1 to 2.1 and y no lower than -3.1. Dropped within 0.1 of its slot, the
 * slot sprite fades in and the fragment is deactivated.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level043Item : MonoBehaviour,IDragHandler,IEndDragHandler {

    public Transform puzzlePart;
    private float zPos;
    public Level043Field fieldController;
	// Use this for initialization
	void Start () {
        // The starting depth is kept so that clamped and dropped fragments sit 0.3 in front of it.
        zPos = transform.localPosition.z;
	}
	
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mousePosition.x, mousePosition.y, -0.4f);

        // Clamping rewrites the local position, which also moves z from the pointer's -0.4 world
        // depth to zPos − 0.3.
        if (transform.localPosition.x < -2.1f)
        {
            transform.localPosition = new Vector3(-2.1f, transform.localPosition.y, (zPos - 0.3f));
        }
        else if (transform.localPosition.x > 2.1f)
        {
            transform.localPosition = new Vector3(2.1f, transform.localPosition.y, (zPos - 0.3f));
        }
        if (transform.localPosition.y < -3.1f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -3.1f, (zPos - 0.3f));
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The 0.1 test uses flat world distance, so depth does not matter.
        if (Vector2.Distance(transform.position, puzzlePart.position) < 0.1f)
        {
            puzzlePart.GetComponent<SpriteRenderer>().DOFade(1, 0.5f);
            GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
            gameObject.SetActive(false);
        }
        // After any drop the fragment is put back at zPos − 0.3, in front of where it began.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, zPos - 0.3f);
    }
}
