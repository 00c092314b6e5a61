/*
 * Detects a shake of the device to drop a key. Each frame, Update low-pass filters the
 * accelerometer reading and compares the squared jolt with the squared threshold. The first hit
 * raises onShakeComplete. Start wires that event to complete the star and cancel the hint. It then
 * swaps the sprite to the key, rotates and drops it, and enables its collider once it lands. A
 * shake hint is scheduled after 180 s and is cancelled by the shake.
 */
using UnityEngine;
using DG.Tweening;

public class Level053ShakePhone : MonoBehaviour {
	public delegate void OnShakedHandler();

	private static float accelerometerUpdateInterval = 1.0f / 60.0f;
	private static float lowPassKernelWidthInSeconds = 1.0f;

	private float shakeDetectionThreshold = 1.3f;
	/// <summary>
	/// Lerp weight per frame: (1/60) / 1.0, so the average follows a slow turn of the phone and
	/// leaves only a sudden jolt in the delta.
	/// </summary>
	private float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;

	private bool active = false;

	private Vector3 acceleration;
	private Vector3 lowPassValue = Vector3.zero;
	private Vector3 deltaAcceleration;
    public Sprite keyInventary;
    public TutorialStar starKey;

	public event OnShakedHandler onShakeComplete;

    void Start() {
        starKey.StartShow();
        // The threshold is squared so it can be compared against sqrMagnitude: 1.3 becomes 1.69,
        // which means a jolt of length 1.3.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Seeding the filter with the current reading starts the delta near zero, instead of
        // treating the resting reading as a jolt.
        lowPassValue = Input.acceleration;
        onShakeComplete += delegate {
            starKey.Complete();
            this.CancelInvoke("ShowTutorial");
            TutorialController.Instance.Reset();
            GetComponent<SpriteRenderer>().sprite = keyInventary;
            transform.DOLocalRotate(new Vector3(0,0,-55),0.6f);
            transform.DOLocalMoveY(-1.05f,0.7f).OnComplete(delegate {
                AudioManager.Instance.PlaySound("Blow");
                GetComponent<Collider2D>().enabled = true;
            });
            // Disabling the component stops Update, so the event fires only once.
            enabled = false;
        };
        Activate ();
        this.Invoke("ShowTutorial", 180);
    }

    void ShowTutorial () {
        TutorialController.Instance.Shake();
    }

	public void Activate(){
		active = true;
	}

	void Update () {
		if (active) {
			acceleration = Input.acceleration;
			// Low pass filter
			lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
			deltaAcceleration = acceleration - lowPassValue;
						
			// Check Threshold
			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold) {
				onShakeComplete();
			} 
		} 
	}

}
