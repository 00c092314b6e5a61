/*
 * Forwards a click to the player with this button's id and sprite renderer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level048Button : MonoBehaviour, IPointerClickHandler
{
    public Level048Player player;
    public int idBtn;

    public void OnPointerClick(PointerEventData eventData)
    {
        player.Click(idBtn, GetComponent<SpriteRenderer>());
    }
}
