/*
 * A rotary code dial. While the pointer is held, Update turns the ring to face it. On release,
 * CheckAngle maps the angle to a digit and PutValue appends it to currentValue, which is checked
 * against validValue as a prefix. A wrong prefix, or too many digits, plays Error and clears the
 * entry. A full match disables the collider, fades out the hideElements that are still visible and
 * completes the level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level050Ring : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	private float angle;
	private float prePos;

	private Vector3 mousePosition;
    
	private bool isUsed = false;

    public string validValue;
	private string currentValue;
	private bool isComplete = false;

	public LocationController controller;
	public SpriteRenderer[] hideElements;
	public TutorialStar starDoorHandle;

    public void OnPointerDown(PointerEventData eventData) {
        starDoorHandle.Complete();
		isUsed = true;
	}

	public void OnPointerUp(PointerEventData eventData) {
		isUsed = false;	
		if(!isComplete){
			CheckAngle();
		}
	}	

	void Update () {
		if (isUsed) {
			prePos = transform.eulerAngles.z;

			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);

			angle = Vector2.Angle (Vector2.right, mousePosition - transform.position);
			// Vector2.Angle is unsigned (0–180), so the side is picked from whether the pointer is
			// above the centre. With the pointer straight above, angle 90 gives z 0. With the
			// pointer level to the right, angle 0 gives z -90, which eulerAngles reads back as
			// 270.
			transform.eulerAngles = new Vector3 (0, 0, transform.position.y < mousePosition.y ? angle - 90 : -angle - 90);
		}
	}


    private void CheckAngle() {
        AudioManager.Instance.PlaySound("Tap");
        // Bands on 0–360: below 15 or above 345 gives 1, 75–105 gives 2, 105–135 gives 3, 255–285
        // gives 4, and anything else gives 0. An angle of exactly 105 lands in no band and so
        // gives 0.
        if(transform.eulerAngles.z <15 || transform.eulerAngles.z > 345)
        {
            PutValue(1);
        } 
		else if(transform.eulerAngles.z<105 && transform.eulerAngles.z>75)
		{
			PutValue(2);
		}		
		else if(transform.eulerAngles.z<135 && transform.eulerAngles.z>105)
		{
			PutValue(3);
		}	
		else if(transform.eulerAngles.z<285 && transform.eulerAngles.z>255)
		{
			PutValue(4);
		} else {
			PutValue(0);
		}	
	}

	private void PutValue(int value){
		// currentValue starts as null, and null plus "1" yields "1" in C#.
		currentValue += value.ToString();
		// Example with validValue "12": after "1" the prefix matches and Accept plays; "13" fails
		// and resets; "12" completes the level.
		if(currentValue.Length > validValue.Length) {
			DontRight();

		}else if(!validValue.Substring(0,currentValue.Length).Equals(currentValue)) {
			DontRight();
		}
        else {
            AudioManager.Instance.PlaySound("Accept");
            if(validValue.Equals(currentValue)) {
				GetComponent<Collider2D>().enabled = false;
				isComplete = true;
				for(int i=0; i < hideElements.Length; i++) {
					if(hideElements[i].color.a != 0){
						hideElements[i].DOFade(0,0.8f);
					}
				}
				controller.CompleteLevel();
			}
		}
	}

    private void DontRight() {
        AudioManager.Instance.PlaySound("Error");
        currentValue=string.Empty;
	
	}

}
