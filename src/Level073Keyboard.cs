/*
 * Extends Keyboard so that a correct password completes the hint star and plays the shutter sound.
 * The door then rises to local height 3.7 over one second, after which the inherited controller
 * completes the level.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level073Keyboard : Keyboard {

    public Transform door;
    public TutorialStar starKeyboard;

    void Awake() {
        starKeyboard.StartShow();
    }
    public override void OnCorrectPassword() {
        starKeyboard.Complete();
         AudioManager.Instance.PlaySound("OpeningShutters");
        door.DOLocalMoveY(3.7f, 1f).OnComplete(() => {
             controller.CompleteLevel();
         });
         enabled = false;
     }
 }
