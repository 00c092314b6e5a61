/*
 * Lets the player drag a physics log with the pointer and drop it onto a stump, making its
 * Rigidbody2D kinematic while held and dynamic again on release. CrashLog fades this log out and
 * tells the half controller to release the halves. Update returns the log to its start position if
 * it falls below local y −2.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level074Log : MonoBehaviour, IBeginDragHandler,
    IDragHandler, IEndDragHandler
{
    public Transform stump;
    public Level074Hit hitController;
    public Level074LogHalf halfController;
    public TutorialStar star;

    private Vector3 startPos;

    private void Start()
    {
        startPos = transform.localPosition;
        star.StartShow();
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The log sits at z −0.1 while held and at −0.05 after snapping onto the stump.
        transform.position = new Vector3(pos.x, pos.y, -0.1f);

        GetComponent<Rigidbody2D>().isKinematic = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<Rigidbody2D>().isKinematic = false;

        // A drop within 0.5 units of the stump and above its centre snaps the log upright onto the
        // stump's x, keeping its current height.
        if (Vector2.Distance(transform.position, stump.position) < 0.5f)
        {
            if (transform.position.y > stump.position.y)
            {
                AudioManager.Instance.PlaySound("HitWood");
                transform.rotation = Quaternion.identity;
                transform.position = new Vector3(stump.position.x, transform.position.y, -0.05f);
            }
        }
    }

    public void AddedForce(Vector2 force)
    {
        GetComponent<Rigidbody2D>().AddForce(force);
    }

    public void CrashLog()
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<Collider2D>().enabled = false;
        halfController.AddedForce();
        GetComponent<SpriteRenderer>().DOFade(0f, 0.5f);
        this.enabled = false;
    }

    private void Update()
    {
        if (transform.localPosition.y < -2f)
        {
            transform.localPosition = startPos;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        star.Complete();
    }
}
