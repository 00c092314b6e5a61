/*
 * Turns the projector on and replays the numbers animation on each click, with a two-second
 * cooldown. Only the first click fades the scene from dark to lit; later clicks just restart the
 * animation. After the cooldown the collider comes back unless the keyboard puzzle is already
 * solved.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level097Projector : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer darkProjectOff;
    public SpriteRenderer darkProjectorOn;
    public SpriteRenderer darkCover;
    public SpriteRenderer proectorOn;
    public SpriteRenderer ray;
    public SpriteRenderer darkDoor;
    public SpriteRenderer keyboard;
    public Animator numbers;
    public Level097Keyboard keyboardController;
    public TutorialStar starProjector;
    bool isActive;

    void Start()
    {
        starProjector.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySound("Projector");
        // Disabled at once so the animation can't be restarted mid-play; ActiveCollider restores
        // it.
        GetComponent<Collider2D>().enabled = false;
        if (!isActive)
        {
            isActive = true;
            darkProjectOff.DOFade(0, 0.6f);
            darkProjectorOn.DOFade(1, 0.5f);
            darkDoor.DOColor(Color.white, 0.5f);
            keyboard.DOColor(new Color32(200, 200, 200, 255), 0.5f);
            proectorOn.DOFade(1, 0.5f).OnComplete(delegate
            {
                darkCover.enabled = false;
            });
            ray.DOFade(1, 0.5f);
        }
        numbers.PlayInFixedTime("Numbers", 0, 0f);
        // Invoke finds the method by name, so this string must match ActiveCollider exactly.
        Invoke("ActiveCollider", 2);
    }

    void ActiveCollider()
    {
        if (!keyboardController.IsComplete)
        {
            GetComponent<Collider2D>().enabled = true;
        }
    }
}
