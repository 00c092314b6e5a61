/*
 * Detects a sideways tilt of the device from the accelerometer. When it fires, the object slides
 * to local x -1 and its collider is enabled.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Level032TillPhone : MonoBehaviour
{
    float elapsedTime;
    float elapsedResetTime;

    private Vector3 currentAcceleration = Vector3.zero;
    float timeToShake = 0.1f;
    bool active = false;

    public TutorialStar starBattery;

    void Start()
    {
        starBattery.StartShow();
        currentAcceleration = Input.acceleration;
        active = true;
    }

    private void OnTillComplete()
    {
        starBattery.Complete();
        AudioManager.Instance.PlaySound("DragWood");
        transform.DOLocalMoveX(-1, 1.2f).OnComplete(() => {
            GetComponent<Collider2D>().enabled = true;
        });
    }

    private void Update()
    {
        if (active)
        {
            float delta = Vector3.Angle(currentAcceleration, Input.acceleration);
            if (currentAcceleration.Equals(Input.acceleration)) delta = 0;

            // The tilt counts only while acceleration x is at least 0.4. Holding it for more than
            // 0.1 seconds, about seven frames at 60 fps, triggers once.
            if (Input.acceleration.x >= 0.4f)
            {
                elapsedResetTime = 0;
                elapsedTime += Time.deltaTime;
                if (elapsedTime > timeToShake)
                {
                    // Clearing active before the call makes the trigger one-shot.
                    active = false;
                    OnTillComplete();
                }
            }
            else
            {
                // A brief dip below the threshold keeps the accumulated tilt time. Only more than
                // 0.5 seconds below it in a row resets it, and each tilted frame zeroes that reset
                // timer.
                elapsedResetTime += Time.deltaTime;
                if (elapsedResetTime > 0.5f)
                {
                    elapsedTime = 0;
                    elapsedResetTime = 0;
                }
            }
        }
    }
}
