/*
 * A circle that can be clicked once. The click completes its star, turns off its collider and this
 * component, fades the sprite in, and after the fade asks the controller to check all rounds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level041Round : MonoBehaviour,IPointerClickHandler {

    public Level041RoundsController roundsController;

    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }
    public void OnPointerClick(PointerEventData eventData) {
        star.Complete();
        AudioManager.Instance.PlaySound("Tap");
        GetComponent<Collider2D>().enabled = false;
        GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(() => {
            roundsController.CheckRounds();
        });
        // The disabled component is what CheckRounds reads as clicked, and it is disabled before
        // the fade's callback runs.
        enabled = false;
    }
}
