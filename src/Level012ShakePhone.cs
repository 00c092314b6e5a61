/*
 * Detects a phone shake from the accelerometer and knocks the box over to reveal the card. While
 * active, each frame smooths the raw acceleration with a low-pass filter. A shake fires when the
 * gap between the raw and smoothed values is large enough. The handler attached in Start animates
 * the box, shows the dropped box and the card, then disables the component.
 */
using UnityEngine;
using DG.Tweening;

public class Level012ShakePhone : MonoBehaviour
{

    public delegate void OnShakedHandler();
    public event OnShakedHandler onShakeComplete;
    public bool active;
    public GameObject box;
    public GameObject dropedBox;
    public GameObject card;
    public TutorialStar starBox, starCard;
    void Start()
    {
		starBox.StartShow();
        // Squaring the threshold once lets Update compare it with sqrMagnitude, with no square
        // root: 1.3 becomes 1.69.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
        onShakeComplete += () =>
        {
			starBox.Complete();
			starCard.StartShow();
            box.transform.DOLocalMove(new Vector2(-0.7f, -0.5f), 1);
            box.transform.DORotate(new Vector3(0, 0, -60), 0.7f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Blow");
                box.GetComponent<SpriteRenderer>().DOFade(0,0.2f);
                dropedBox.GetComponent<SpriteRenderer>().DOFade(1, 0.3f);
                card.GetComponent<SpriteRenderer>().DOFade(1, 0.3f).OnComplete(()=>{
                    card.GetComponent<Collider2D>().enabled = true;
                });
            });
            // Disabling the component stops Update, so the handler runs only once even if later
            // frames would also pass the threshold.
            enabled = false;
        };
        Activate();
    }

    public void Activate()
    {
        active = true;
    }

    [Tooltip("How sensitive the shake detection should be.")]
    private float shakeDetectionThreshold = 1.3f;
    [Tooltip("The larger the value, the responsive to the movement.")]
    private float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    private Vector3 lowPassValue = Vector3.zero;

    private Vector3 acceleration;
    private Vector3 deltaAcceleration;
    private static float accelerometerUpdateInterval = 1.0f / 60.0f;
    // The greater the value of lowPassKernelWidthInSeconds, the slower the filtered value will converge towards current input sample (and vice versa).
    private static float lowPassKernelWidthInSeconds = 1.0f;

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
