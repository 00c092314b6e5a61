/*
 * Slides the field back up to local y 7.3 and turns off its own collider. A manual tap then
 * re-enables the door button, while a solved puzzle instead leads to the door lifting and the
 * level finishing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level036HideBtn : MonoBehaviour, IPointerClickHandler
{
    public Transform field;
    public Transform door;
    public Collider2D doorBtn;
    public LocationController controller;

    public void OnPointerClick(PointerEventData eventData)
    {
        HideField(false);
    }

    public void HideField(bool isComplete)
    {
        GetComponent<Collider2D>().enabled = false;
        if (!isComplete)
        {
            field.DOLocalMoveY(7.3f, 1f).OnComplete(() =>
            {
                doorBtn.enabled = true;
            });
        }
        else
        {
            // The completion path waits one second before sliding, then chains the shutter sound,
            // the door lift and CompleteLevel.
            field.DOLocalMoveY(7.3f, 1f).SetDelay(1).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("OpeningShutters");
                door.transform.DOLocalMoveY(4f, 1f).OnComplete(() =>
                {
                    controller.CompleteLevel();
                });
            });
        }
    }
}
