using UnityEngine;

/// <summary>
/// The root of a room: completes its level once and shakes the room.
/// </summary>
public class LocationController : MonoBehaviour
{
    public int levelNumber;

    private bool isCompleted;

    private Vector3 initialPosition;
    private float shakeTime;
    private float shakeStrength;

    /// <summary>
    /// Records the level, which opens the next one, and shows the end-level window, or the
    /// last-level window after the last room. Later calls do nothing.
    /// </summary>
    public void CompleteLevel()
    {
        if (isCompleted)
        {
            return;
        }
        isCompleted = true;
        PreferencesManager.Instance.SetLevelCompleted(levelNumber);
        if (levelNumber < GameManager.LAST_LEVEL)
        {
            UIManager.Instance.ShowWindow(UIManager.WIDGET_END_LEVEL_WINDOW);
        }
        else
        {
            UIManager.Instance.ShowWindow(UIManager.WIDGET_LAST_LEVEL_WINDOW);
        }
    }

    /// <summary>
    /// Shakes the room for the duration, then puts it back where it was.
    /// </summary>
    public void Shake(float duration, float strength)
    {
        if (shakeTime <= 0)
        {
            initialPosition = transform.localPosition;
        }
        shakeTime = duration;
        shakeStrength = strength;
    }

    private void Update()
    {
        if (shakeTime > 0)
        {
            shakeTime -= Time.deltaTime;
            transform.localPosition = shakeTime > 0
                ? initialPosition + new Vector3(Random.Range(-shakeStrength, shakeStrength), Random.Range(-shakeStrength, shakeStrength), 0)
                : initialPosition;
        }
    }
}
