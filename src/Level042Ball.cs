/*
 * Tilting the device pushes a physics ball sideways. While the fan is on and the ball sits between
 * x -0.2 and 0.4 below y 3, it is pushed upward. heigth records the y at which the lift last
 * stopped. If the ball then drops below -1.3 after a release above 1, it breaks: physics stops,
 * the broken sprite and the key fade in, the key becomes collectible and the door collider turns
 * on.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level042Ball : MonoBehaviour {

    private Rigidbody2D ball;
    public Transform shadow;
    public Level042Button fanPowerButton;
    private float heigth;
    private bool isCrash;

    public SpriteRenderer brokenBall;

    public SpriteRenderer key;

    public Collider2D door;

    public TutorialStar starKey;
    

	// Use this for initialization
	void Start () {
        ball = GetComponent<Rigidbody2D>();
        // Picking up the key completes the star that the crash shows.
        key.GetComponent<Entity>().onPickup += () => { starKey.Complete(); };
	}
	
	void FixedUpdate () {
        if (!isCrash)
        {

            float xAcceleration = Input.acceleration.x;
            GetComponent<Rigidbody2D>().AddForce(new Vector2(xAcceleration * 1.5f, 0));
            shadow.transform.localPosition = new Vector3(transform.localPosition.x, shadow.transform.localPosition.y, shadow.transform.localPosition.z);

            if (fanPowerButton.fanPowerState == 1
                && transform.localPosition.x < 0.4f
                && transform.localPosition.x > -0.2f
                && transform.localPosition.y < 3)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0,9.9f));
                // heigth is 0 while the ball is lifted; the first frame outside the lift stores
                // the current y and keeps it until the next lift.
                heigth = 0;
            }
            else if(heigth == 0)
            {
                heigth = transform.localPosition.y;
            }

            if (transform.localPosition.y > 3)
            {
                // The ball is held at y 3 so the lift cannot carry it higher.
                transform.localPosition = new Vector3(transform.localPosition.x, 3, transform.localPosition.z);
            }

            // Example: a ball released at y 2.5 breaks when it passes -1.3, while one released at
            // 0.8 does not.
            if (transform.localPosition.y < - 1.3 && heigth > 1)
            {
                isCrash = true;
                starKey.StartShow();
                GetComponent<Rigidbody2D>().isKinematic = true;
                transform.localEulerAngles = Vector3.zero;
                AudioManager.Instance.PlaySound("Glass");
                GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
                brokenBall.DOFade(1, 0.5f);
                key.DOFade(1, 0.5f).OnComplete(() => {
                    key.GetComponent<Collider2D>().enabled = true;
                });
                door.enabled = true;
            }
        }
	}
}
