/*
 * Tapping a loose part flies it onto its slot on the robot, swaps its sprite for the slot's,
 * disables the part and asks the robot whether all parts are placed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level070Part : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer robotPart;
    public Level070RobotController robot;
	public TutorialStar star;
	
    void Start()
    {
        // The part with this exact name does not show its star here.
        if (!name.Equals("left_foot_from_bag"))
        {
            star.StartShow();
        }
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
		star.Complete();
        AudioManager.Instance.PlaySound("Tap");
        transform.DOMove(robotPart.transform.position, 1.0f);
        GetComponent<SpriteRenderer>().DOFade(0f, 0.3f).SetDelay(0.7f).OnStart(()=>
        {
            robotPart.DOFade(1.0f, 0.3f);
        });
        GetComponent<Collider2D>().enabled = false;
        // Must come before CheckParts, which counts a disabled part as placed.
        this.enabled = false;

        robot.CheckParts();
    }
}
