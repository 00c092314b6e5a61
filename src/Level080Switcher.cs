/*
 * Final lever: a click completes the star, plays a hit sound, flips the sprite vertically and
 * disables the collider, then completes the level 0.5 s later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level080Switcher : MonoBehaviour, IPointerClickHandler
{
    public LocationController controller;
    public TutorialStar starSwitch;

    void Start()
    {
        starSwitch.StartShow ();
    }

    public void  OnPointerClick (PointerEventData eventData)
    {
        starSwitch.Complete ();
        AudioManager.Instance.PlaySound ( "AxeHit");
        GetComponent<SpriteRenderer>().flipY = true;
        // Invoke finds the method by its name string, so renaming OpenDoor would stop the level
        // from completing without an error at build time.
        Invoke ("OpenDoor", 0.5f);
        GetComponent <Collider2D>().enabled = false;
    }

    void OpenDoor ()
    {
        controller.CompleteLevel ();
    }

}
