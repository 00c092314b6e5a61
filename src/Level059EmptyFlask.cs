/*
 * Collects pours from the coloured flasks: each pour appends that flask's value string and tints
 * the water sprite. After six pours the player can drag the filled flask onto the frog.
 * Level059Flask calls AddedWater when it is dropped nearby, and OnDrag only moves this flask while
 * the pour count is six. OnEndDrag compares the accumulated string with validValue. A match turns
 * the frog into the man and later completes the level through OpenDoor. A mismatch shows the
 * monster for about ten seconds, then restores the frog, resets every flask and replays the sign.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level059EmptyFlask : MonoBehaviour, IDragHandler, IEndDragHandler
{	

	public SpriteRenderer waterInFlask;
	public SpriteRenderer magic;
	public SpriteRenderer monster;
	public SpriteRenderer man;
	public SpriteRenderer doorColors;
	public string validValue;
	public Transform frog;
	public Level059Flask[] flasks;
	public Level059Sign sign;
	public LocationController controller;
	public TutorialStar starEmpty;
	public TutorialStar starFrog;
	
	private int count;
	private Vector3 startPos;
	/// <summary>
	/// Values are appended in pour order, so the same flasks poured in a different order give a
	/// different string and fail the equality check.
	/// </summary>
	private string currentValue = "";

	void Start ()
	{	
		starEmpty.StartShow();
		starFrog.StartShow();
		startPos = this.transform.position;
	}

	public void AddedWater(string color, string value){
		currentValue+=value;
		count++;

		switch(color){
		case "Fiolet":
			waterInFlask.DOColor( new Color32(179, 19, 104, 150), 0.5f);
			break;
		case "Red":
			waterInFlask.DOColor( new Color32(255, 0, 0, 150), 0.5f);
			break;
		case "Yellow":
			waterInFlask.DOColor(new Color32(255, 255, 0, 150), 0.5f);
			break;
		case "Aquamarin":
			waterInFlask.DOColor(new Color32(0, 176, 200, 150), 0.5f);
			break;
		case "Blue":
			waterInFlask.DOColor(new Color32(0, 0, 255, 150), 0.5f);
			break;
		}

		// The sixth pour enables the collider so the flask can be dragged, and it replaces the
		// last tint with one fixed mixed colour whatever was poured.
		if(count == 6){
			GetComponent<Collider2D>().enabled = true;
			waterInFlask.DOColor( new Color32(100, 100, 0, 150), 0.5f);
		}
		AudioManager.Instance.PlaySound("Water");
	}

	public void OnDrag(PointerEventData eventData)
	{
		if(count == 6){
			var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(pos.x, pos.y, -0.1f);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		AudioManager.Instance.PlaySound("Tap");
		// Only a drop within 0.5 world units of the frog casts the spell; any other drop just
		// sends the flask back to startPos.
		if (Vector2.Distance(frog.position, transform.position) < 0.5f){
			// Resetting count in both outcomes stops OnDrag from moving the flask until six new
			// pours arrive.
			count = 0;
			magic.DOFade(1, 0.5f);
			if(validValue.Equals(currentValue)) {
				starEmpty.Complete();
				starFrog.Complete();
				AudioManager.Instance.PlaySound("Spell");
				waterInFlask.DOColor(new Color(0, 0, 0, 0), 0.5f).OnComplete(delegate {
					GetComponent<Collider2D>().enabled = false;
				});
				frog.GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetDelay(0.2f).OnStart(delegate {
					man.DOFade(1, 0.5f);
				}).OnComplete(delegate {
					magic.DOFade(0, 0.5f);
					AudioManager.Instance.PlaySound("Hmm");
					Invoke("OpenDoor", 1.5f);
				});

			}
			else {
				AudioManager.Instance.PlaySound("Spell");
				frog.GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetDelay(0.2f).OnStart(delegate {
					monster.DOFade(1, 0.5f);
				}).OnComplete(delegate {
					magic.DOFade(0, 0.5f);
					// Magic returns after 9.6 s and the frog after 10 s, so the monster stays
					// visible for about ten seconds before the flasks reset and the sign replays.
					magic.DOFade(1, 0.5f).SetDelay(9.6f);
					frog.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).SetDelay(10).OnStart( 
						delegate {
							AudioManager.Instance.PlaySound("Spell");
					       monster.DOFade(0, 0.5f).OnComplete(delegate {
							   magic.DOFade(0, 0.5f).OnComplete(delegate {
								   foreach (var fl in flasks)
								   {
									   fl.Reset();
								   }
								   sign.ShowSign();
							   });
					       });
				    });

				});
				currentValue = "";
				waterInFlask.DOColor( new Color32(0, 0, 0, 0), 0.5f);
			}
		}
		transform.DOMove(startPos, 0.5f);
	}

	private void OpenDoor(){
		man.DOFade(0, 0.8f).OnComplete(delegate {
			doorColors.DOFade(0, 0.8f);
			controller.CompleteLevel();
		});
		enabled = false;
	}
}
