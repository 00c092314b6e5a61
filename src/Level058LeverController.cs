/*
 * Checks the order of lever pulls against validValue and completes the level on a full match. Each
 * value is appended. A string longer than validValue, or one that is not a prefix of it, plays an
 * error and restarts the sequence. An exact match locks every lever and finishes the stars.
 */
using System;
using UnityEngine;
using DG.Tweening.Plugins;
using DG.Tweening;

public class Level058LeverController : MonoBehaviour
{
    public string validValue;
    private string currentValue;

    public LocationController controller;
    public TutorialStar[] stars;
    public Collider2D[] levers;

    private void Start()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].StartShow();
        }
    }

    public void PutValue(string value)
    {
        currentValue += value;

        if (currentValue.Length <= validValue.Length)
        {
            if (!validValue.Substring(0, currentValue.Length).Equals(currentValue))
            {
                DontCorrectValue();
            }
            else if (validValue.Equals(currentValue))
            {
                CorrectValue();
            }
        }
        else
        {
            DontCorrectValue();
        }
    }

    private void DontCorrectValue()
    {
        currentValue = string.Empty;
        AudioManager.Instance.PlaySound("Error");
    }

    private void CorrectValue()
    {
        for (int i = 0; i < levers.Length; i++)
        {
            levers[i].enabled = false;
            // Lever colliders and stars are paired by the same index.
            stars[i].Complete();
        }
        controller.CompleteLevel();
    }
}
