/*
 * While the pointer is held on the ice, it fades out; each press plays the steam sound. When it
 * reaches zero alpha, the handle's collider is enabled and this component stops updating.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level009Ice : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool isPressed;
    public Collider2D handleEntity;
	 public TutorialStar starIce;

    /// <summary>
    /// Fade counter in seconds: the sprite alpha is alpha/2. Starting at 2 gives opaque ice that
    /// needs about two seconds of holding in total. For example, after 1.5 s held, alpha is 0.5 and
    /// opacity 0.25.
    /// </summary>
    float alpha = 2;
	
	
	void Start()
	{
		starIce.StartShow();
		handleEntity.GetComponent<Entity>().onPickup+=()=>
		{
			starIce.Complete();
		};
	}
	

    public void OnPointerDown(PointerEventData eventData)
    {   
        isPressed = true;
        AudioManager.Instance.PlaySound("Steam");
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isPressed = false;
    }
    void Update()
    {
        if(isPressed)
        {
            if(GetComponent<SpriteRenderer>().color.a > 0)
            {
                alpha-=Time.deltaTime;
                GetComponent<SpriteRenderer>().color = new Color(1,1,1,alpha/2);
                return;
            }
        }
        if(GetComponent<SpriteRenderer>().color.a <= 0)
        {
            handleEntity.enabled = true;
            enabled = false;
        }
    }
}
