/*
 * Turns this object into a lamp the player drags, which lights the scene through the renderer's
 * material and reveals a key only while close to it. Tutorial stars run in order: lamp on first
 * press, key star shown then, key star completed and door star shown when the key is picked up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level028LampController : MonoBehaviour, IDragHandler, IPointerDownHandler
{
    public SpriteRenderer rend;
    public Collider2D key;

    public TutorialStar starLamp;
    public TutorialStar starKey;
    public TutorialStar starDoor;

    void Start()
    {
        starLamp.StartShow();
        key.GetComponent<Entity>().onPickup += () =>
        {
            starKey.Complete();
            starDoor.StartShow();
        };
    }

    private void Update()
    {
        // The light centre is passed one unit below the lamp's local position, with 2.5 as the
        // fourth component.
        rend.material.SetVector("_Light", new Vector4(transform.localPosition.x, transform.localPosition.y - 1, 0, 2.5f));

        if (key != null)
        {
            // The key's collider is on only within 0.7 world units of the lamp, so the key can
            // take clicks only while lit.
            if (Vector2.Distance(transform.position, key.transform.position) < 0.7f)
            {
                key.enabled = true;
            }
            else
            {
                key.enabled = false;
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The lamp sits one world unit above the pointer, at a fixed z of -0.1.
        transform.position = new Vector3(pos.x, pos.y + 1, -0.1f);

        // Local y is clamped to the range -1.5 to 3.6; a drag that puts it at 4.0 is held at 3.6.
        if (transform.localPosition.y > 3.6f)
            transform.localPosition = new Vector3(transform.localPosition.x, 3.6f, transform.localPosition.z);
        else if (transform.localPosition.y < -1.5f)
            transform.localPosition = new Vector3(transform.localPosition.x, -1.5f, transform.localPosition.z);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        starLamp.Complete();
        starKey.StartShow();
        AudioManager.Instance.PlaySound("Tap");
    }
}
