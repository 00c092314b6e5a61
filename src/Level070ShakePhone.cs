/*
 * Watches for a phone shake that tips over the bucket and reveals the foot part. It uses the same
 * accelerometer filter and threshold as the level 67 shake. The reaction completes the bucket star
 * and starts the part star, cancels the 180-second hint and fades in the cover, bucket and foot
 * part. The foot part's collider is enabled only when it is fully visible, and the component
 * disables itself so the event fires once.
 */
using DG.Tweening;
using UnityEngine;

public class Level070ShakePhone : MonoBehaviour
{
    bool active = false;
    float shakeDetectionThreshold = 1.3f;

    /// <summary>
    /// Instance initialisers can read static fields: the factor is 1/60, so the smoothed reading
    /// drifts slowly and a sudden jolt stands out.
    /// </summary>
    float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    Vector3 lowPassValue = Vector3.zero;
    Vector3 acceleration;
    Vector3 deltaAcceleration;
    private static float lowPassKernelWidthInSeconds = 1.0F;
    private static float accelerometerUpdateInterval = 1.0f / 60.0f;

    public SpriteRenderer cover;
    public SpriteRenderer backet;
    public SpriteRenderer footPart;
	public TutorialStar starBuck;
	public TutorialStar starPart;

    public delegate void OnShakedHandler();
    public event OnShakedHandler onShakeComplete;  // declare a shake event
    
    void Start()
    {
        starBuck.StartShow();
        // 1.3 squared is 1.69, matching the sqrMagnitude comparison in Update.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Seeding with the current reading measures deviations from the device's resting value
        // from the first frame.
        lowPassValue = Input.acceleration;
        onShakeComplete += () =>
        {
            starBuck.Complete();
            starPart.StartShow();
            CancelInvoke("ShowTutorial");
            TutorialController.Instance.Reset();

            cover.DOFade(1f, 0.5f);
            backet.DOFade(1f, 0.5f);
            footPart.DOFade(1f, 0.5f).OnComplete(() =>
            {
                footPart.GetComponent<Collider2D>().enabled = true;
            });

            this.enabled = false;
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

    void Update()
    {
        if (active)
        {
            acceleration = Input.acceleration;
            lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
            deltaAcceleration = acceleration - lowPassValue;

            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                // Start always subscribes a handler before the first Update, so the event is not
                // null here.
                onShakeComplete();
            }
        }
    }
}
