/*
 * Lets the player hang the chain from inventory, then swing it by tilting the phone to bring the
 * weight to the safe. A tap with the chain selected uses it, fades the chain in and sets isActive,
 * which Level068Weight checks before the weight can be attached. Once the weight sprite is opaque,
 * Update turns the chain with the sideways tilt and estimates its angular speed. A fast swing near
 * the safe stops the tilting, swings the chain back to zero and opens the safe, which enables the
 * key's collider.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level068Chain : MonoBehaviour, IPointerClickHandler
{
    public bool isActive;
    public Entity chainEntity;
    public SpriteRenderer chain;
    public SpriteRenderer closedSafeDoor;
    public SpriteRenderer openedSafeDoor;
    public Transform weight;
    public Transform safe;
    public Collider2D keyEntity;

    public TutorialStar starChain;
	public TutorialStar starChainOnTop;
    
    private float speed;
    private float time;
    private float preAngle;
    private bool isEndRotate;
    
    void Start()
    {
		starChain.StartShow();
		starChainOnTop.StartShow();
		
        chainEntity.onPickup += () =>
        {
			starChain.Complete();
        };
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        
        if (cell != null && cell.GetEntity().Equals(chainEntity))
        {
			starChainOnTop.Complete();
            AudioManager.Instance.PlaySound("Tap");
            chainEntity.Use();
            chain.GetComponent<SpriteRenderer>().DOFade(1f, 0.5f);
            GetComponent<Collider2D>().enabled = false;
            // Read by Level068Weight on drop; until this is true the weight falls back instead of
            // attaching.
            isActive = true;
        }
    }

    private void Update()
    {
        if (!isEndRotate)
        {
            // Exact alpha 1 is reached only at the end of a fade to 1, so tilting starts once the
            // weight has fully appeared.
            if (weight.GetComponent<SpriteRenderer>().color.a == 1)
            {
                // 40 degrees per unit of sideways acceleration, e.g. a tilt reading of 0.5 gives
                // 20 degrees.
                transform.eulerAngles = new Vector3(0, 0, Input.acceleration.x * 40f);
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    // A sample is taken every 0.1 s, so the speed below is in degrees per second,
                    // e.g. a 15 degree change gives 150, taken the short way across 0/360.
                    time = 0.1f;
                    preAngle = transform.eulerAngles.z;
                }
                // Wrapping keeps the difference between -180 and 180: from 350 to 5 gives (5 - 350
                // + 540) % 360 - 180 = 15, not -345.
                speed = Mathf.Abs((transform.eulerAngles.z - preAngle + 540f) % 360f - 180f) / 0.1f;
                // Both are needed: the weight within 0.5 units of the safe and a swing faster than
                // 100 degrees per second.
                if (Vector2.Distance(weight.position, safe.position) < 0.5f && speed > 100)
                {
                    // Set before the tween starts, so later frames no longer overwrite the
                    // rotation with the tilt angle.
                    isEndRotate = true;
                    AudioManager.Instance.PlaySound("Blow");
                    transform.DORotate(Vector3.zero, 1.0f).SetEase(Ease.OutExpo);
                    OpenSafe();
                    this.enabled = false;
                }
            }
        }
    }

    private void OpenSafe()
    {
        closedSafeDoor.DOFade(0.0f, 0.5f);
        openedSafeDoor.DOFade(1.0f, 0.5f).OnComplete(()=>
        {
            // Enabled only once the open door has fully appeared, so the key cannot be tapped
            // while it is still hidden.
            keyEntity.enabled = true;
        });
    }
}
