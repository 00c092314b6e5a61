/*
 * A rotating tile. Each click advances currentState through the parts sprites, shows the new
 * sprite, and asks the controller to check whether every tile now matches its validState.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level094Part : MonoBehaviour, IPointerClickHandler
{
    public int currentState;
    public int validState;
    public Sprite[] parts;
    public Level094PartController partController;
    public TutorialStar star;

    void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        star.Complete();
        AudioManager.Instance.PlaySound("Tap");
        // The state wraps after the last sprite. Example: with four sprites, the states run 0, 1,
        // 2, 3, 0.
        if (currentState < parts.Length - 1)
        {
            currentState++;
        }
        else
        {
            currentState = 0;
        }

        // The inspector value of currentState is the starting state, and the sprite is only set
        // from it here, on a click.
        GetComponent<SpriteRenderer>().sprite = parts[currentState];
        partController.CheckParts();
    }

    public bool IsValid()
    {
        if (currentState.Equals(validState))
        {
            return true;
        }
        return false;
    }
}
