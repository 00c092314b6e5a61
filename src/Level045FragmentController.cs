/*
 * Enables the mirror collider and pushes this object's Entity to the inventory once all listed
 * fragments are disabled.
 */
using UnityEngine;

public class Level045FragmentController : MonoBehaviour
{
    public Level045Fragment[] fragments;
    public Collider2D mirror;

    public void CheckFragments()
    {
        // Stops at the first fragment still enabled. Only reaching the last index triggers the
        // reward.
        for(int i = 0; i < fragments.Length; i++)
        {
            if (fragments[i].enabled)
                break;

            if(i == fragments.Length - 1)
            {
                mirror.enabled = true;
                GetComponent<Entity>().PushToInventory(false);
            }
        }
    }
}
