/*
 * A box that, once opened, waits for a tilt of the device and then rolls its ball out. The lock
 * calls OpenBox, which fades in the open door and arms the tilt check only when that fade ends.
 * The tilt check in Update fires OnTillComplete once; it moves the ball, then enables the ball's
 * collider and starts its floating.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Plugins;

public class Level056Box : MonoBehaviour
{
    public SpriteRenderer openDoor;
    public Transform ball;
    public Level056Lock locker;

    private Vector3 currentAcceleration = Vector3.zero;
    private float timeToShake = 0.1f;
    private float elapsedTime;
    private float elapsedResetTime;

    private bool active;

    private void Start()
    {
        currentAcceleration = Input.acceleration;
    }

    public void OpenBox()
    {
        openDoor.DOFade (1f, 0.5f).OnComplete (() => 
        {
            active = true;
        });

        GetComponent<Collider2D>().enabled = false;
        AudioManager.Instance.PlaySound("CreakMetal");
    }

    private void OnTillComplete()
    {
        AudioManager.Instance.PlaySound("Steam");
        ball.DOLocalMoveX(-0.8f, 1.5f).OnComplete(() =>
        {
            ball.GetComponent<Collider2D>().enabled = true;
            ball.GetComponent<Level056Ball>().Moving();
        });
    }

    private void Update()
    {
        if (active)
        {
            float angleDif = Vector3.Angle(currentAcceleration, Input.acceleration);
            if (currentAcceleration.Equals(Input.acceleration))
            {
                angleDif = 0f;
            }

            // Fires after acceleration x stays at or below -0.4 for more than 0.1 seconds in
            // total. At 60 frames per second that is about seven frames, and gaps shorter than 0.5
            // seconds do not clear the count.
            if (Input.acceleration.x <= -0.4f)
            {
                elapsedResetTime = 0f;
                elapsedTime += Time.deltaTime;

                if (elapsedTime > timeToShake)
                {
                    active = false;
                    OnTillComplete();
                }
            }
            else
            {
                elapsedResetTime += Time.deltaTime;

                if (elapsedResetTime > 0.5f)
                {
                    elapsedTime = 0f;
                    elapsedResetTime = 0f;
                }
            }
        }
    }
}
