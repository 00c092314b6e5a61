/*
 * Follows device tilt. When the accelerometer's x goes above 0.3, the object turns to 25 degrees
 * and the button hint appears. When x drops to 0 or below, the object turns back and the hint
 * completes. The gap between the two thresholds stops small wobbles from toggling it.
 */
using UnityEngine;
using DG.Tweening;

public class Level073TillPhone : MonoBehaviour {

    bool isTill;
    public TutorialStar starBtn;

    void Update()
    {
           if (!isTill)
           {
               if (Input.acceleration.x > 0.3f)
               {
                   isTill = true;
                   transform.DORotate(new Vector3(0f, 0f, 25f), 0.5f);
                   starBtn.StartShow();
               }  
           }

           if (isTill)
           {
               if(Input.acceleration.x <= 0f)
               {
                   isTill = false;
                   transform.DORotate(Vector3.zero, 0.5f);
                   starBtn.Complete();
               }
           }
    }
}
