/*
 * A melody puzzle. Clicking the box plays its notes in order, and clicking notes builds a sequence
 * that must match validValue. IsPlay makes the box and the notes ignore clicks during playback. On
 * a full match the notes are locked, the stars complete, and the door lifts before the level
 * completes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening.Plugins;
using DG.Tweening;

public class Level057MusicBox : MonoBehaviour, IPointerClickHandler
{
    public Level057Note[] notes;
    public Transform door;
    public LocationController controller;
    public string validValue;
    private string currentValue;

    public bool IsPlay { get; private set; }

    public TutorialStar[] stars;

    private void Start()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].StartShow();
        }
    }

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!IsPlay)
        {
            StartCoroutine("PlaySound");
        }
    }

    #endregion

    private IEnumerator PlaySound()
    {
        IsPlay = true;

        for (int i = 0; i < notes.Length; i++)
        {
            notes[i].PlayClipAt();

            yield return new WaitForSeconds(0.6f);

            // IsPlay clears only after the last note's 0.6-second wait.
            if (i < notes.Length - 1)
            {
                PlaySound();
            }
            else
            {
                IsPlay = false;
            }
        }
    }

    private void IsComplete()
    {
        for (int i = 0; i < notes.Length; i++)
        {
            notes[i].GetComponent<Collider2D>().enabled = false;
        }

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].Complete();
        }

        GetComponent<Collider2D>().enabled = false;
        door.DOLocalMoveY(4f, 1f).SetDelay(0.5f).OnStart(() =>
        {
            AudioManager.Instance.PlaySound("OpeningShutters");
        }).OnComplete(() =>
        {
            controller.CompleteLevel();
        });

        enabled = false;
    }

    public void PutValue(string value)
    {
        currentValue += value;

        // The length check comes first so Substring never asks for more characters than validValue
        // has. Example with validValue "312": "3" and "31" are prefixes and keep waiting, "315" is
        // not and resets, and "312" matches. A null currentValue at the start concatenates to just
        // the first value.
        if (currentValue.Length > validValue.Length)
        {
            DontRight();
        }
        else if (!validValue.Substring(0, currentValue.Length).Equals(currentValue))
        {
            DontRight();
        }
        else if (validValue.Equals(currentValue))
        {
            GetComponent<Collider2D>().enabled = false;
            IsComplete();
        }
    }

    private void DontRight()
    {
        AudioManager.Instance.PlaySound("Error");
        currentValue = string.Empty;
    }
}
