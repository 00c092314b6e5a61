/*
 * A lever that, when clicked, shows its down sprite, passes its value to the controller, and
 * returns to the up sprite 0.3 seconds later through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Plugins;

public class Level058Lever : MonoBehaviour, IPointerClickHandler
{
    public Sprite upLever;
    public Sprite downLever;
    
    public string value;
    public Level058LeverController leverController;

    private void UpLever()
    {
        GetComponent<SpriteRenderer>().sprite = upLever;
    }

    private void PutValue()
    {
        leverController.PutValue(value);
    }

    #region IPointerClickHandler implementation
    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Tap");
        GetComponent<SpriteRenderer>().sprite = downLever;
        PutValue();
        // Clicks are not blocked while the lever is down, so a quick second click sends the value
        // again.
        Invoke("UpLever", 0.3f);
    }    
    #endregion
}
