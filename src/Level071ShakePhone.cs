/*
 * Detects a shake by comparing each accelerometer reading with a slowly smoothed copy of it. The
 * first shake runs the paint sequence: the can fades, the drop falls, and then the blue car fades
 * out while the green car and the floor paint fade in. A shake hint is scheduled for 180 seconds
 * after Start, and the shake cancels it.
 */
using UnityEngine;
using DG.Tweening;

public class Level071ShakePhone : MonoBehaviour {

    public delegate void OnShakedHandler();
    public event OnShakedHandler onShakeComplete;

    float shakeDetectionThreshold = 1.3f;
    /// <summary>
    /// Static fields are set before instance initializers run, so this is (1/60)/1, about 0.0167.
    /// Each frame then moves the smoothed value about 1.7% toward the new reading.
    /// </summary>
    float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    static float lowPassKernelWidthInSeconds = 1f;
    static float accelerometerUpdateInterval = 1.0f / 60.0f;
    Vector3 acceleration;
    Vector3 lowPassValue = Vector3.zero;
    Vector3 deltaAcceleration;

    bool active;

    public SpriteRenderer dropPaint;
    public SpriteRenderer paintOnFloor;
    public SpriteRenderer blueCar;
    public SpriteRenderer greenCar;
    public TutorialStar starPaint;

    void Start() {
        starPaint.StartShow();
        // Squared because Update compares against sqrMagnitude, so 1.3 becomes 1.69.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Seeding the filter with the current reading keeps the first frames' difference near
        // zero, instead of measuring it from Vector3.zero.
        lowPassValue = Input.acceleration;

        onShakeComplete += delegate ()
        {
            starPaint.Complete();
                CancelInvoke("ShowTutorial");
                TutorialController.Instance.Reset();
                GetComponent<SpriteRenderer>().DOFade(0, 0.3f);
                dropPaint.DOFade(1, 0.2f);
                dropPaint.transform.DOLocalMove(new Vector3(1.5f, -1f, -0.02f), 1f).OnStart(()=> {
                dropPaint.DOFade(0f, 0.2f).SetDelay(0.7f).OnStart(()=> {
                    AudioManager.Instance.PlaySound("Blow");
                    blueCar.DOFade(0f, 0.3f);
                    greenCar.DOFade(1f, 0.2f);
                    paintOnFloor.DOFade(1f, 0.3f);
                });
            });
             // Disabling stops Update, so the handler runs at most once even if the device keeps
             // shaking.
             enabled = false;
        };

        Activate();
        Invoke("ShowTutorial", 180f);
    }

    void ShowTutorial() {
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
            // A reading at least 1.3 g away from the smoothed value counts as a shake. For
            // example, a sudden change of (1.5, 0, 0) gives 2.25 ≥ 1.69.
            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                onShakeComplete();
            }
        }
    }
}
