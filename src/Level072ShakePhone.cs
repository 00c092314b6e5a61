/*
 * Detects a shake with a low-pass filter on the accelerometer. The first shake knocks the box
 * down: the box slides and fades, and the box on the floor, the cutter and the knife fade in. The
 * knife and cutter become clickable only after the fade. Picking up the clock, knife or cutter
 * completes its hint star; the knife and cutter stars begin only once the shake has happened. A
 * shake hint is scheduled for 180 seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level072ShakePhone : MonoBehaviour {

    public delegate void OnShakedHandler();
    public event OnShakedHandler onShakeComplete;

    float shakeDetectionThreshold = 1.3f;
    /// <summary>
    /// Static fields are initialized first, so this is (1/60)/1 ≈ 0.0167. The smoothed value moves
    /// about 1.7% toward each new reading.
    /// </summary>
    float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    static float lowPassKernelWidthInSeconds = 1f;
    static float accelerometerUpdateInterval = 1.0f / 60.0f;
    Vector3 acceleration;
    Vector3 lowPassValue = Vector3.zero;
    Vector3 deltaAcceleration;

    bool active;
    public SpriteRenderer knife;
    public SpriteRenderer cuter;
    public SpriteRenderer boxOnFloor;
    public Entity clockEntity;
    public TutorialStar starKnife;
    public TutorialStar starCuter;
    public TutorialStar starBox;
    public TutorialStar starClock;

    void Start() {

        clockEntity.onPickup += delegate {
            starClock.Complete();
        };
        knife.GetComponent<Entity>().onPickup += delegate {
            starKnife.Complete();
        };
        cuter.GetComponent<Entity>().onPickup += delegate {
            starCuter.Complete();
        };
        starClock.StartShow();
        starBox.StartShow();

        // Squared to match the sqrMagnitude test in Update: 1.3 becomes 1.69.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Starting the filter from the current reading avoids a false shake caused by the gap from
        // Vector3.zero.
        lowPassValue = Input.acceleration;

        onShakeComplete += delegate ()
        {
                starKnife.StartShow();
                starCuter.StartShow();
                starBox.Complete();
                // Cancelling stops the 180 s hint from appearing after the puzzle is already
                // solved.
                CancelInvoke("ShowTutorial");
                TutorialController.Instance.Reset();
                transform.DOLocalMove(new Vector3(-0.5f,-0.5f,-0.02f), 0.7f);
                GetComponent<SpriteRenderer>().DOFade(0, 0.3f).SetDelay(0.2f).OnStart(()=> {
                    AudioManager.Instance.PlaySound("Blow");
                    boxOnFloor.DOFade(1f,0.4f);
                    cuter.DOFade(1f,0.4f);
                    knife.DOFade(1f,0.4f).OnComplete(()=> {
                    // Enabling the colliders only after the fade-in stops the items from being
                    // picked up while they are still invisible.
                    cuter.GetComponent<Collider2D>().enabled = true;
                    knife.GetComponent<Collider2D>().enabled = true;
                });
            });
             // With the component disabled, Update stops, so the handler runs only once.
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
            // The current reading must differ from the smoothed one by at least 1.3 g to count as
            // a shake.
            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                onShakeComplete();
            }
        }
    }
}
