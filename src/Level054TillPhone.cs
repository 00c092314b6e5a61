/*
 * Waits for the device to be tilted and then slides this object aside to open a hole. While
 * active, Update adds frame time whenever acceleration x is at or below -0.4, and it fires once
 * the total passes 0.1 seconds. The shaking phone reads the public active flag.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Level054TillPhone : MonoBehaviour
{
    private Vector3 currentAcceleration = Vector3.zero;
    private float timeToShake = 0.1f;
    private float elapsedTime;
    private float elapsedResetTime;
    public bool active;

    public Collider2D hole;
    public TutorialStar starKey;
    private void Start()
    {
        currentAcceleration = Input.acceleration;
        active = true;
    }

    private void OnTillComplete()
    {
        starKey.StartShow();

        AudioManager.Instance.PlaySound("DragWood");
        transform.DOLocalMoveX(0f, 0.7f).OnComplete(() => 
        {
            hole.enabled = true;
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
                // Short breaks in the tilt are forgiven. The count clears only after more than 0.5
                // seconds in a row without the tilt, so a tilt that wavers for a frame still adds
                // up.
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
