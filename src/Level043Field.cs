/*
 * Slides the fragment field in and out. State 0 moves the field to x 0 and turns off the keyboard
 * and this collider, so only the field takes input. State 1 moves it back to x 6 and turns both on
 * again once the slide ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level043Field : MonoBehaviour,IPointerClickHandler {

    public Transform field;
    private int fieldState;
    public Collider2D keyboard;
    public SpriteRenderer[] parts;

    public TutorialStar starFragments;
    // Use this for initialization

    void Start()
    {
        starFragments.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData) {
        starFragments.Complete();
        Field();
	}

    public void Field()
    {
        switch (fieldState)
        {
            case 0:
                keyboard.enabled = false;
                GetComponent<Collider2D>().enabled = false;
                field.DOLocalMoveX(0, 1);
                fieldState++;
                break;
            case 1:
                field.DOLocalMoveX(6, 1).OnComplete(() =>
                {
                    keyboard.enabled = true;
                    GetComponent<Collider2D>().enabled = true;
                });
                // The state goes back to 0 at once, before the slide back finishes.
                fieldState = 0;
                break;
        }
    }
}
