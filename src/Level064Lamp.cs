/*
 * Lamp indicator whose sprite fades fully in or out over 0.2 s when the controller shows or hides
 * it.
 */
using DG.Tweening;
using UnityEngine;

public class Level064Lamp : MonoBehaviour
{
    public void Show()
    {
        GetComponent<SpriteRenderer>().DOFade(1, 0.2f);
    }

    public void Hide()
    {
        GetComponent<SpriteRenderer>().DOFade(0, 0.2f);
    }
}
