/*
 * Completes the level once every handle's collider is disabled.
 */
using UnityEngine;

public class Level029HandleController : MonoBehaviour
{
    public Level029Handle[] handles;
    public Entity pokerEntity;
    public LocationController controller;

    public void CheckHandles()
    {
        // The loop stops at the first handle that still has its collider on; only reaching the
        // last index without stopping uses the poker. An empty array does nothing.
        for (int i = 0; i < handles.Length; i++)
        {
            if (handles[i].GetComponent<Collider2D>().enabled)
            {
                break;
            }
            else if (i == handles.Length - 1)
            {
                pokerEntity.Use();
                controller.CompleteLevel();
                enabled = false;
            }
        }
    }
}
