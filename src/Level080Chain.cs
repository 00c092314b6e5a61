/*
 * Swinging-chain puzzle. Clicking with the chain entity selected uses it, fades the chain in and
 * sets isActive, which Level080Weight checks before attaching. Once the weight sprite is fully
 * opaque, Update tilts the chain from the device's x acceleration and measures its angular speed.
 * A fast swing with the weight within 0.5 of the box stops rotation and opens the safe, enabling
 * the switcher.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level080Chain : MonoBehaviour, IPointerClickHandler
{
    public bool isActive;
    public Entity chainEntity;
    public SpriteRenderer chain;
    public SpriteRenderer closedSafeDoor;
    public SpriteRenderer[] showElements;
    public Transform weight;
    public Transform box;
    public Collider2D switcher;
    public TutorialStar starHook;

    private float speed;
    private float time;
    private float preAngle;
    private bool isEndRotate;

    void Start()
    {
        starHook.StartShow ();
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        InventoryCell SelectedCell = InventoryController.Instance.GetSelectedCell ();
        if (SelectedCell != null && SelectedCell.GetEntity ().Equals (chainEntity))
        {
            starHook.Complete ();
            AudioManager.Instance.PlaySound ("Tap");
            chainEntity.Use ();
            chain.GetComponent <SpriteRenderer>().DOFade (1f, 0.5f);
            GetComponent <Collider2D>().enabled = false;
            isActive = true;
        }
    }

    void Update ()
    {
        if (!isEndRotate)
        {
            // Exact equality with 1 means the tilting starts only after the weight's fade-in has
            // fully finished.
            if (weight.GetComponent <SpriteRenderer>().color.a == 1f)
            {
                // Tilt maps linearly to angle: an x acceleration of 0.5 gives 20 degrees.
                transform.eulerAngles = new Vector3 (0f, 0f, Input.acceleration.x * 40f);
                time -= Time.deltaTime;
                if (time <= 0f)
                {
                    // preAngle is resampled every 0.1 s, so speed is the degrees moved since the
                    // last sample divided by 0.1. For example, 15 degrees gives 150, above the 100
                    // threshold.
                    time = 0.1f;
                    preAngle = transform.eulerAngles.z;
                }

                speed = Mathf.Abs (transform.eulerAngles.z - preAngle) / 0.1f;

                if (Vector2.Distance (weight.position, box.position) < 0.5f && speed > 100f)
                {
                    isEndRotate = true;
                    AudioManager.Instance.PlaySound ("Blow");
                    transform.DORotate (Vector3.zero, 1f).SetEase (Ease.OutExpo);
                    OpenSafe ();
                    this.enabled = false;
                }
            }
        }
    }

    private void OpenSafe ()
    {
        closedSafeDoor.DOFade (0f, 0.5f);
        for (int i = 0; i < showElements.Length; i++)
        {
            showElements [i].DOFade (1f, 0.5f);
        }
        // Enabling the switcher's collider is what lets Level080Switcher receive its click.
        switcher.enabled = true;
    }
}
