/*
 * After both door halves open, shows a hint to turn the device over. It accumulates time spent
 * upside down, and after 1.5 seconds slides this object down and shows the button star.
 */
using UnityEngine;
using DG.Tweening;

public class Level047TillPhone : MonoBehaviour
{
    public Level047DownDoor[] doors;
    public bool isShow = false;
    bool isUsedTutorial;
    TutorialController tutorial;
    public TutorialStar starButton;

    float timeToShake = 1.5f;

    private void Update()
    {
        // The hint starts only on the first frame where both doors are open.
        if(doors[0].IsOpen && doors[1].IsOpen && isShow == false)
        {
            if (isUsedTutorial == false)
            {
                isUsedTutorial = true;
                tutorial = TutorialController.Instance;
                tutorial.Till(180);
            }
            // Angle in degrees, shifted by 180. The PI factors cancel inside Atan2. Upright (y ≈
            // -1) gives about 360. Upside down (y ≈ 1) gives about 180, inside the window.
            var tilt = Mathf.Atan2(Input.acceleration.x * Mathf.PI, Input.acceleration.y * Mathf.PI); // shake
            tilt = tilt * Mathf.Rad2Deg + 180; // shake

            // Time adds up across separate stretches and is not reset when the tilt leaves the
            // range.
            if (tilt > 160 && tilt < 200 && timeToShake > 0)
            {
                tutorial.Shake();
                timeToShake -= Time.deltaTime;
            }

            if(timeToShake <= 0)
            {
                starButton.StartShow();
                tutorial.Reset();
                // Disabling stops Update, so this runs once.
                this.enabled = false;
                isShow = true;
                transform.DOLocalMoveY(-0.7f, 1f);
                AudioManager.Instance.PlaySound("DragWood");
            }
        }
    }
}
