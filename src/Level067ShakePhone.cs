/*
 * Detects a phone shake from the accelerometer and plays a one-time reveal. Start subscribes the
 * reaction to its own event, arms detection and schedules a hint. Update smooths the raw reading
 * with a low-pass filter and fires the event when the current reading strays far enough from the
 * smoothed one. The reaction cancels the hint, tweens this object upright into place and enables
 * its collider when the tween ends. It then disables the component, so Update stops and the event
 * fires once.
 */
using DG.Tweening;
using UnityEngine;

public class Level067ShakePhone : MonoBehaviour
{
    bool active = false;
    float shakeDetectionThreshold = 1.3f;

    /// <summary>
    /// Static fields are initialised before any instance, so this is (1/60)/1 ≈ 0.0167: each frame
    /// the smoothed value moves about 1.7% of the way toward the new reading.
    /// </summary>
    float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    Vector3 lowPassValue = Vector3.zero;
    Vector3 acceleration;
    Vector3 deltaAcceleration;
    private static float lowPassKernelWidthInSeconds = 1.0F;
    private static float accelerometerUpdateInterval = 1.0f / 60.0f;

	public TutorialStar starCloseAcid;
    public delegate void OnShakedHandler();
    public event OnShakedHandler onShakeComplete;  // declare a shake event
    
    void Start()
    {
		starCloseAcid.StartShow();
        // Squared so Update can compare with sqrMagnitude and skip a square root: 1.3 becomes
        // 1.69, and a deviation of length 1.3 or more counts as a shake.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Seeding with the current reading means the filter starts from the device's resting value
        // instead of zero.
        lowPassValue = Input.acceleration;
        onShakeComplete += () =>
        {
			starCloseAcid.Complete();
            CancelInvoke("ShowTutorial");
			TutorialController.Instance.Reset();
			
            Vector3 position = new Vector3(1.5f, -0.71f, -0.01f);
            transform.DORotate(Vector3.zero, 0.7f).OnStart(()=>
            {
                transform.DOLocalMove(position, 0.7f);
            }).OnComplete(()=>
            {
                AudioManager.Instance.PlaySound("Blow");
                GetComponent<Collider2D>().enabled = true;
            });
            this.enabled = false;
        };

        Activate();
        // The name string must match the method name, because CancelInvoke in the shake handler
        // looks it up by name.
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

    void Update()
    {
        if (active)
        {
            acceleration = Input.acceleration;
            lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
            deltaAcceleration = acceleration - lowPassValue;

            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                onShakeComplete();
            }
        }
    }
}
