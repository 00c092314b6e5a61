/*
 * Detects a shake of the device and then turns this object into the hammer head. Each frame a
 * low-pass average of the acceleration is updated, and the difference from it is tested against a
 * squared threshold. The first hit raises onShakeComplete. Its handler swaps the sprite, drops the
 * object, may parent it to the bag, and disables this component so detection stops. A hint
 * scheduled for 180 seconds is cancelled by the shake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level054ShakePhone : MonoBehaviour
{
    private bool active;
	public Sprite headSprite;
    public Transform bag;

    private static float accelerometerUpdateInterval = 1.0f / 60.0f;
    private static float lowPassKernelWidthInSeconds = 1.0f;

    private float shakeDetectionThreshold = 1.3f;
    /// <summary>
    /// Lerp weight per frame: (1/60) / 1.0, so the average follows a slow turn of the phone and
    /// leaves only a sudden jolt in the delta.
    /// </summary>
    private float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;

    private Vector3 lowPassValue = Vector3.zero;
    private Vector3 acceleration;
    private Vector3 deltaAcceleration;

    public event OnShakedHandler onShakeComplete;
    public delegate void OnShakedHandler();

    public TutorialStar starHammerHead;

    private void Start ()
    {
        starHammerHead.StartShow();

        // This is squared once because Update compares against sqrMagnitude, so 1.3 becomes 1.69.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
        GetComponent<Entity>().onPickup += () => starHammerHead.Complete();

        onShakeComplete += () =>
        {
            CancelInvoke("ShowTutorial");
            TutorialController.Instance.Reset();
            GetComponent<SpriteRenderer>().sprite = headSprite;
            transform.DOLocalMoveY(-0.54f, 0.8f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Blow");
                // It joins the bag only while the bag's tilt check is still waiting, which is what
                // that component's public active flag shows.
                if (bag.GetComponent<Level054TillPhone>().active)
                {
                    transform.parent = bag;
                }

                GetComponent<Collider2D>().enabled = true;
            });

            enabled = false;
        };

        Activate();
        Invoke("ShowTutorial", 180);
	}

    private void ShowTutorial()
    {
        TutorialController.Instance.Shake();
    }

	public void Activate()
    {
        active = true;
    }
	 
	private void Update()
    {
        if (active)
        {
            acceleration = Input.acceleration;
            lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
            // Example: if the average is at rest and x jumps by 1.5, the average moves 1.5/60 =
            // 0.025, leaving a delta of 1.475 whose square, 2.18, passes 1.69.
            deltaAcceleration = acceleration - lowPassValue;

            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {   
                onShakeComplete();
            }
        }
	}
}
