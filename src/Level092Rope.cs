/*
 * Lets the rope be dragged vertically between bottomBounce and topBounce. Pulling it to within 0.1
 * of bottomBounce fires the petard: the rope snaps down and the blast plays. The cover grows and
 * rises, the location shakes, and the key slides out and fades in. Only after that fade does the
 * key's collider turn on and petardElements fade out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level092Rope : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public float topBounce;
    public float bottomBounce;
    public Collider2D key;
    public SpriteRenderer cover;
    public SpriteRenderer[] petardElements;
    public TutorialStar starRope;
    public TutorialStar starKey;
    
    Vector3 initialPosition;
    Vector3 touchPosition;
    Vector3 targetPosition;
    bool complete;

    void Awake()
    {
        targetPosition = new Vector3();
        complete = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            starRope.Complete();

            // This records the world-space grab point and the rope's local position at grab time.
            // OnDrag adds the pointer's world-y change since the grab to that start position.
            touchPosition = Camera.main.ScreenToWorldPoint(eventData.position);
            initialPosition = transform.localPosition;
        }        
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!complete)
        {
            // movement
            targetPosition.Set(initialPosition.x, initialPosition.y + (Camera.main.ScreenToWorldPoint(eventData.position).y - touchPosition.y), initialPosition.z);

            // A target that reaches or passes either bound is dropped, not clamped, so a fast drag
            // can leave the rope short of the bound. Example: with bottomBounce -2 and topBounce
            // 0, a grab at local y -1 and a pointer 0.95 lower give a target of -1.95. That is
            // inside the bounds, so the rope moves, and because -1.95 is at most -1.9, the petard
            // fires.
            if (targetPosition.y > bottomBounce && targetPosition.y < topBounce)
            {
                transform.localPosition = targetPosition;

                if (transform.localPosition.y <= bottomBounce + 0.1f)
                {
                    // The collider is turned off first, so the rope cannot be grabbed again during
                    // the 0.1 s snap.
                    GetComponent<Collider2D>().enabled = false;
                    
                    transform.DOLocalMoveY(bottomBounce, 0.1f).OnComplete(() => 
                    {
                        AudioManager.Instance.PlaySound("Petard");
                        cover.transform.DOScale(1, 0.5f);
                        cover.DOFade(1, 0.5f);
                        cover.transform.DOLocalMoveY(1.79f, 0.5f);

                        GameManager.Instance.currentLocationController.Shake(1, 0.3f);

                        key.transform.DOLocalMove(new Vector3(-0.5f, 3, -0.01f), 0.5f);

                        starKey.StartShow();

                        // The key collider is enabled only when this 0.5 s fade ends, so the key
                        // cannot be clicked while it is still appearing.
                        key.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(() => 
                        {
                            key.enabled = true;

                            for (int i = 0; i < petardElements.Length; i++)
                            {
                                petardElements[i].DOFade(0, 1);
                            }
                        });
                    });

                    // A disabled behaviour receives no more drag events, which ends the rope's
                    // role after a single firing.
                    this.enabled = false;
                }
            }
        }
    }
}
