/*
 * Looks up a clip by name in sounds and plays it once on the object's AudioSource, but only while
 * PreferencesManager reports the game unmuted. The first AudioManager to wake becomes Instance.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds by name; silent while the game is muted.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    public AudioClip[] sounds;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void PlaySound(string name)
    {
        // The first clip with that name wins. A name with no matching clip plays nothing.
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name.Equals(name))
            {
                PlaySound(sounds[i]);
                return;
            }
        }
    }

    public void PlaySound(AudioClip sound)
    {
        // Mute is read at every call, so toggling it takes effect from the next sound.
        if (!PreferencesManager.Instance.IsMute())
        {
            GetComponent<AudioSource>().PlayOneShot(sound);
        }
    }
}
