/*
 * Detects a phone shake. On the first shake it fades this sprite out and fades in the closed box,
 * whose collider is enabled after the fade, and it moves the tutorial highlight from the box to
 * the button.
 */
using UnityEngine;
using DG.Tweening;

public class Level021ShakePhone : MonoBehaviour {

	public bool active;
	public SpriteRenderer closedBox;
	public TutorialStar starBox;
	public TutorialStar starButton;

	public delegate void OnShakedHandler();
	public event OnShakedHandler onShakeComplete;

	static float lowPassKernelWidthInSeconds = 1.0f;
	static float accelerometerUpdateInterval = 1.0f / 60.0f;	
	float shakeDetectionThreshold =1.3f;
	float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;

	Vector3 acceleration;
	Vector3 deltaAcceleration;
	Vector3 lowPassValue = Vector3.zero;

	void Start()
	{
		starBox.StartShow ();
		// This is squared once so it can be compared with sqrMagnitude without a square root: 1.3
		// becomes 1.69.
		shakeDetectionThreshold *= shakeDetectionThreshold;
		lowPassValue = Input.acceleration;

		onShakeComplete += () => {
			starBox.Complete ();
			starButton.StartShow ();
			GetComponent<SpriteRenderer> ().DOFade (0, 0.5f);
			closedBox.DOFade (1, 0.5f).OnComplete (()=>{
				closedBox.GetComponent<Collider2D>().enabled = true;
			});
			// Disabling the component stops Update, so the handler runs once.
			this.enabled = false;
		};

		Activate ();
	}

	public void Activate () {

		active = true;

	} 

	void Update () {

		if (active) {
			acceleration = Input.acceleration;
			// The smoothing factor is (1/60)/1, so the average moves one sixtieth of the way
			// toward each new reading, and the difference keeps only the sudden part of the
			// motion.
			lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
			deltaAcceleration = acceleration - lowPassValue;

			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold) {
				
				onShakeComplete ();

			}
		}

	}
}
