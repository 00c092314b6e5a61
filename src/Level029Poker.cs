/*
 * Lets the player drag a poker out of the inventory, heat it at the fire and melt handle sprites
 * with it. A valid press sets isRight, which gates dragging and the per-frame heat logic until the
 * drag ends. timeToHot is the heat, 0 to about 2, and the hot overlay's alpha always equals
 * timeToHot / 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level029Poker : MonoBehaviour, IDragHandler, IPointerDownHandler, IEndDragHandler
{
    public Entity pokerEntity;
    public Transform poker;
    public Transform fire;
    public Transform[] handles;
    public SpriteRenderer hot;

    /// <summary>
    /// True only between a press made with the poker selected and the end of that drag.
    /// </summary>
    private bool isRight;
    /// <summary>
    /// Lets the Steam sound play once per cooling stretch; it is cleared only when the heat has run
    /// out away from the fire.
    /// </summary>
    private bool isPlaySound;

    public float timeToHot { get; set; }

    public TutorialStar starPoker;
    public TutorialStar starFire;

    private void Start()
    {
        starPoker.StartShow();
        starFire.StartShow();
        pokerEntity.onPickup += () =>
        {
            starPoker.Complete();
        };
        pokerEntity.onUse += () =>
        {
            starFire.Complete();
        };
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        // Only a press with the poker entity selected in the inventory starts a drag; any other
        // press is ignored.
        if (cell != null && cell.GetEntity().Equals(pokerEntity))
        {
            AudioManager.Instance.PlaySound("Tap");
            isRight = true;
            // Heat is reset on every new grab, so a poker dropped while hot starts cold next time.
            hot.color = new Color(1, 1, 1, 0);
            timeToHot = 0;
            poker.gameObject.SetActive(true);
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The poker is drawn 1.3 right of and 0.3 above the pointer, at z -1.2.
            poker.position = new Vector3(pos.x + 1.3f, pos.y + 0.3f, -1.2f);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isRight)
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            poker.position = new Vector3(pos.x + 1.3f, pos.y + 0.3f, -1.2f);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (isRight)
        {
            isRight = false;
            // Ending the drag hides the poker and clears the inventory selection.
            poker.gameObject.SetActive(false);
            InventoryCell cell = InventoryController.Instance.GetSelectedCell();
            if (cell != null)
            {
                cell.Deselect();
            }
        }
    }

    private void Update()
    {
        if (isRight)
        {
            // Within 0.5 of the fire the heat rises by one per second until it reaches 2. The last
            // frame can carry it a little past 2. After one second the overlay alpha is 0.5.
            if (Vector2.Distance(poker.transform.position, fire.position) < 0.5f)
            {
                if (timeToHot < 2)
                {
                    timeToHot += Time.deltaTime;
                    hot.color = new Color(1, 1, 1, timeToHot / 2f);
                }
            }
            else
            {
                if (timeToHot > 0)
                {
                    // Away from the fire the heat falls at 1/1.5 per second, so full heat of 2 is
                    // gone in 3 seconds.
                    timeToHot -= Time.deltaTime / 1.5f;
                    hot.color = new Color(1, 1, 1, timeToHot / 2f);

                    for (int i = 0; i < handles.Length; i++)
                    {
                        // Melting happens only while cooling, with the poker within 0.5 of a
                        // handle and some heat left.
                        if (Vector2.Distance(poker.position, handles[i].position) < 0.5f)
                        {
                            if (hot.color.a > 0)
                            {
                                if (handles[i].GetComponent<SpriteRenderer>().color.a > 0)
                                {
                                    if (!isPlaySound)
                                    {
                                        isPlaySound = true;
                                        AudioManager.Instance.PlaySound("Steam");
                                    }

                                    // Above 0.3 alpha the handle loses half a unit per second and
                                    // the poker loses an extra half unit of heat. That makes about
                                    // 1.17 per second in total, so melting a handle from 1 down to
                                    // 0.3 takes 1.4 seconds and uses about 1.63 heat.
                                    if (handles[i].GetComponent<SpriteRenderer>().color.a > 0.3f)
                                    {
                                        timeToHot -= Time.deltaTime / 2f;
                                        float fade = handles[i].GetComponent<SpriteRenderer>().color.a - Time.deltaTime / 2f;
                                        handles[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, fade);
                                    }
                                    else
                                    {
                                        // At or below 0.3 alpha, a one-second fade to zero is
                                        // started again on every frame that these conditions hold.
                                        handles[i].GetComponent<SpriteRenderer>().DOFade(0, 1f);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    isPlaySound = false;
                }
            }
        }
    }
}
