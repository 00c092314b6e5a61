/*
 * Opens the door when the ball held in the gloves is used on it, then completes the level.
 * Clicking with that entity selected fades the ball in. FlashingBall then dims it to 0.7 and back,
 * lifts the door by 4 units, and calls CompleteLevel when the lift ends. Start shows the glove
 * stars and completes each one when its glove is picked up.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening.Plugins;
using DG.Tweening;

public class Level056BallInDoor : MonoBehaviour, IPointerClickHandler
{
    public Entity ballInGlovesEntity;
    public Entity leftGloveEntity;
    public Entity rightGloveEntity;
    public SpriteRenderer ballInDoor;
    public LocationController controller;
    public Transform door;

    public TutorialStar starDoor;
    public TutorialStar starLeftGlove;
    public TutorialStar starRightGlove;

    private void Start()
    {
        starLeftGlove.StartShow();
        starRightGlove.StartShow();

        leftGloveEntity.onPickup += () => starLeftGlove.Complete();
        rightGloveEntity.onPickup += () => starRightGlove.Complete();
        starDoor.StartShow();
    }

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        var cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(ballInGlovesEntity))
        {
            starDoor.Complete();
            ballInGlovesEntity.Use();
            ballInDoor.DOFade(1f, 0.5f).OnComplete(() =>
            {
                FlashingBall();
            });
        }
    }

    private void FlashingBall()
    {
        AudioManager.Instance.PlaySound("Tap");
        // Two yoyo loops of 1.5 seconds each take 3 seconds, from full to 0.7 and back, before the
        // door moves.
        ballInDoor.DOFade(0.7f, 1.5f).SetLoops(2, LoopType.Yoyo).OnComplete(() =>
        {
            GetComponent<Collider2D>().enabled = false;
            AudioManager.Instance.PlaySound("OpeningShutters");
            door.DOLocalMoveY(4f, 1f).OnComplete(() =>
            {
                controller.CompleteLevel();
            });

            enabled = false;
        });
    }

    #endregion
}
