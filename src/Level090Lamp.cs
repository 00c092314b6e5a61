/*
 * Runs the bulb-and-switch half of a puzzle shared with Level090Plane. A click with the lamp item
 * selected animates that item into the socket and consumes it. ClickButton is not called anywhere
 * in this class, and it toggles the light. The two classes meet through public fields: this one
 * reads plane.isUsedPlane and sets IsComplete, and Level090Plane reads isLightActive and can also
 * set IsComplete. Whichever handler sees the second of "plane placed" and "light on" is the one
 * that reveals planeWithNumber.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level090Lamp : MonoBehaviour, IPointerClickHandler
{
    public Entity lampEntity;
    public SpriteRenderer lamp;
    public SpriteRenderer lightLamp;
    public SpriteRenderer planeWithNumber;
    public Level090Plane plane;
    public TutorialStar starLampEntity;
    public TutorialStar starPatrone;
    public TutorialStar starSwitch;

    /// <summary>
    /// Set as soon as the lamp item is accepted, before its tweens finish, so a second click during
    /// the animation cannot start them again. ClickButton reads it as "the bulb is in".
    /// </summary>
    public bool isUsedLamp;
    public bool isLightActive;
    /// <summary>
    /// Once true, ClickButton ignores every press, so the light stays as it is. Level090Plane can
    /// also set this.
    /// </summary>
    public bool IsComplete;

    void Start()
    {
        starPatrone.StartShow();
        starLampEntity.StartShow();

        // The item star clears on pickup, while the socket star (starPatrone) clears when the item
        // is used here.
        lampEntity.onPickup += delegate { starLampEntity.Complete(); };
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (!isUsedLamp && cell != null && cell.GetEntity().Equals(lampEntity))
        {
            starPatrone.Complete();

            isUsedLamp = true;
            // The scale pulse to 150 and back to 100 takes 0.8 s in total, matching the parallel
            // 0.8 s rotation and move.
            lampEntity.transform.DOScale(150, 0.5f).OnComplete(() => 
            {
                lampEntity.transform.DOScale(100, 0.3f);
            });
            lampEntity.transform.DORotate(new Vector3(0, 0, -132), 0.8f, RotateMode.Fast);
            // The move has two stages: first to 0.5 below the socket, then to 0.1 below it, at z
            // -0.1. The sound, the bulb fade-in and disabling this collider happen when the second
            // stage starts. The item is consumed when that stage ends.
            lampEntity.transform.DOMove(new Vector3(lamp.transform.position.x, lamp.transform.position.y - 0.5f, -0.1f), 0.8f).OnComplete(() => 
            {
                lampEntity.transform.DOMove(new Vector3(lamp.transform.position.x, lamp.transform.position.y - 0.1f, -0.1f), 0.3f).OnComplete(() =>
                {
                    lampEntity.Use(); 
                }).OnStart(() =>
                {
                    AudioManager.Instance.PlaySound("Electricity");
                    lamp.DOFade(1, 0.4f);
                    GetComponent<Collider2D>().enabled = false;
                });
            });
        }        
    }

    /// <summary>
    /// Without a bulb, a press only plays the error sound. With one, it toggles isLightActive and
    /// fades lightLamp to 1 or 0 over 0.3 s.
    /// </summary>
    public void ClickButton()
    {
        if (!IsComplete)
        {
            if (isUsedLamp)
            {
                starSwitch.Complete();

                AudioManager.Instance.PlaySound("Tap");

                if (!isLightActive)
                {
                    isLightActive = true;
                    lightLamp.DOFade(1, 0.3f);

                    // If the plane is already placed, lighting up swaps the plane sprite for the
                    // numbered one and sets IsComplete, which locks the switch from then on.
                    if (plane.isUsedPlane)
                    {
                        planeWithNumber.DOFade(1, 0.3f);
                        plane.GetComponent<SpriteRenderer>().DOFade(0, 0.4f);                      
                        IsComplete = true;
                    }
                }
                else
                {
                    isLightActive = false;
                    lightLamp.DOFade(0, 0.3f);
                }
            }
            else
            {
                AudioManager.Instance.PlaySound("Error");
            }
        }
    }
}
