/*
 * Tap counter on the hand. Each tap completes the star, plays a sound and opens a 2 s window in
 * Update. More than 10 taps fades the hand and arrow away and enables the main animator. If the
 * window lapses first, the count resets to zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level079Hand : MonoBehaviour, IPointerClickHandler
{
    private int touchCount;
    private bool isActive;
    public SpriteRenderer arrow;
    public Animator mainAnimator;
    public TutorialStar starHand;
    private float timeToReset = 2f;

    public void OnPointerClick (PointerEventData eventData)
    {
        starHand.Complete ();
        AudioManager.Instance.PlaySound ("Tap");
        isActive = true;
        touchCount++;
        // The 11th tap is the first to pass. Taps do not restart the timer, so all 11 must land
        // within 2 s of the tap that opened the window.
        if (touchCount > 10)
        {
            GetComponent <Collider2D>().enabled = false;
            isActive = false;
            arrow.DOFade (0f, 0.5f);
            GetComponent <SpriteRenderer>().DOFade (0f, 0.5f).OnComplete (delegate
            {
                mainAnimator.enabled = true;
            });
            GetComponent <Animator>().enabled = false;

            this.enabled = false;
        }
    }

    void Update ()
    {
        if (isActive)
        {
            timeToReset -= Time.deltaTime;
            if (timeToReset <= 0f)
            {
                isActive = false;
                touchCount = 0;
                timeToReset = 2f;
            }
        }
    }
}
