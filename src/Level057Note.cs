/*
 * A note key that, while the music box is idle, plays its clip and passes its value to the box.
 * The box also calls PlayClipAt to replay the notes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening.Plugins;
using DG.Tweening;

public class Level057Note : MonoBehaviour, IPointerClickHandler
{
    public AudioClip clip;
    public float pitch;
    public Level057MusicBox musicBox;

    public string value;

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!musicBox.IsPlay)
        {
            PlayClipAt();

            musicBox.PutValue(value);
        }
    }

    #endregion

    public AudioSource PlayClipAt()
    {
        // Each call makes its own temporary object and AudioSource at the note's position, so
        // notes can overlap.
        GameObject tempGO = new GameObject("Sound");
        tempGO.transform.position = transform.position;
        AudioSource aSource = tempGO.AddComponent<AudioSource>();
        aSource.clip = clip;
        aSource.pitch = pitch;
        aSource.Play();
        // Destruction is timed on the clip's length at this pitch, so a lower note is not cut off.
        Destroy(tempGO, clip.length / Mathf.Abs(pitch));
        return aSource;
    }
}
