/*
 * Waits for a shake of the device. Start subscribes a handler that slides this object up 3, fades
 * it out and enables the hole collider as the fade begins, then arms detection. Update raises the
 * event once when the acceleration passes both checks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level082ShakePhone : MonoBehaviour
{
    public event OnShakedHandler onShakeComplete;

    public delegate void OnShakedHandler();

    private bool active;
    public Collider2D hole;


    void Start()
    {
        onShakeComplete += ()=>{
            transform.DOLocalMoveY(transform.localPosition.y + 3f, 1f);
            GetComponent<SpriteRenderer>().DOFade(0f, 0.5f).SetDelay(0.5f).OnStart(delegate
                {
                    hole.enabled = true;
                }
            );
            enabled = false;
        };
        Activate ();
    }

    public void Activate()
    {
        active = true;
    }

    private void Update()
    {
        if (!active)
        {
            return;
        }

        // Orientation gate: y above 0.7, with x and z each strictly between -0.4 and 0.4.
        if (Input.acceleration.y > 0.7f &&
        Input.acceleration.x > -.4f && Input.acceleration.x < .4f &&
        Input.acceleration.z > -.4f && Input.acceleration.z < .4f)
        {

            double shakeVelocity = 1.2;
            var accel = Input.acceleration;
            float accelerationMagnitude = Mathf.Sqrt(accel.x*accel.x + accel.y*accel.y + accel.z*accel.z);
            // Input.acceleration is in g, so the magnitude must reach 1.2: (0, 1.2, 0) passes,
            // while a resting reading near 1 does not.
            if (accelerationMagnitude >= shakeVelocity) {
                // Cleared before raising the event so it fires only once.
                active = false;
                onShakeComplete();
                AudioManager.Instance.PlaySound ("BreakMetal");
            }
        }

    }
}
