/*
 * Completes the level half a second after every head shows its valid state, first disabling all
 * head colliders so no further swipes change them.
 */
using UnityEngine;

public class Level088HeadsController : MonoBehaviour
{
    public Level088Head[] heads;
    public LocationController controller;

    public void CheckHeads()
    {
        for (int i = 0; i < heads.Length; i++)
        {
            if (!heads[i].IsValidState())
                break;
            else if (i == heads.Length - 1)
            {
                Invoke("OpenDoor", 0.5f);
            }
        }
    }

    void OpenDoor()
    {
        for (int i = 0; i < heads.Length; i++)
            heads[i].GetComponent<Collider2D>().enabled = false;

        controller.CompleteLevel();
    }
}
