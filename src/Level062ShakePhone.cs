/*
 * Detects a phone shake from the accelerometer and, on the first shake, drops the board to the
 * floor. Update blends each reading into lowPassValue and fires onShakeComplete when the remaining
 * jolt exceeds the threshold. The handler set in Start cancels the 180 s tutorial hint, moves and
 * fades the sprites, and disables the component so Update stops.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level062ShakePhone : MonoBehaviour {
	private float shakeDetectionThreshold = 1.3f;
	static float accelerometerUpdateInterval = 1.0f / 60.0f;
	static float lowPassKernelWidthInSeconds = 1.0f;
	/// <summary>
	/// Lerp weight per frame: (1/60) / 1.0, so the low-pass value follows slow tilt and leaves
	/// sudden jolts in the delta.
	/// </summary>
	private float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
	private Vector3 lowPassValue = Vector3.zero;
	private Vector3 acceleration;
	private Vector3 deltaAcceleration;
	private bool active;
	public delegate void OnShakedHandler ();
	public event OnShakedHandler onShakeComplete;
	public SpriteRenderer boardOnFloor;
	

	void Start () {
		// Squared once so it can be compared with sqrMagnitude without a square root: 1.3 becomes
		// 1.69.
		shakeDetectionThreshold *= shakeDetectionThreshold;
		// Seeding the filter with the current reading makes the first delta start near zero rather
		// than equal to the full reading.
		lowPassValue = Input.acceleration;
		
		onShakeComplete += delegate {
			CancelInvoke("ShowTutorial");
			TutorialController.Instance.Reset();
			transform.DOLocalMoveY(0, 0.4f);
			boardOnFloor.DOFade(1, 0.4f).SetDelay(0.3f).OnStart(delegate {
				AudioManager.Instance.PlaySound("Blow");
				GetComponent<SpriteRenderer>().DOFade(0, 0.4f);
			});
			enabled = false;
		};
		Activate();
		Invoke("ShowTutorial", 180);
	}

	private void ShowTutorial(){
		TutorialController.Instance.Shake();
	}

	public void Activate(){
		active = true;
	}

	private void Update()
	{
		if(active){
			acceleration = Input.acceleration;
			lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
			deltaAcceleration = acceleration - lowPassValue;
			if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
				onShakeComplete();
		}	
	}
}
