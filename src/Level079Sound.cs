/*
 * Offers two public methods: one plays a given clip through AudioManager, the other completes the
 * level.
 */
using UnityEngine;

public class Level079Sound : MonoBehaviour
{
    public LocationController controller;
    public void PlaySound (AudioClip sound)
    {
        AudioManager.Instance.PlaySound (sound);
    }

    public void OpenDoor ()
    {
        controller.CompleteLevel ();
    }
}
