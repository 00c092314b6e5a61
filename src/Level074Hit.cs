/*
 * Polls mouse press and release each frame. While the axe is selected, a release more than one
 * world unit from the press counts as a swing. A near-vertical downward swing picks an upright log
 * within 0.7 units of this object. Where the swing started then decides whether that log is pushed
 * right, pushed left, or split. After the third split the axe is used and the key fades in, and
 * its collider turns on when the fade ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level074Hit : MonoBehaviour {

    /// <summary>
    /// Set on press so that a release is handled only after a press this component has seen.
    /// </summary>
    bool isPressed;

    Vector3 downMousePos;
    Vector3 upMousePos;

    int crashCount;

    public Entity axeEntity;
    public Transform[] logs;
    public Level074Log activeLog;
    public SpriteRenderer key;
    public TutorialStar starAxe;
    public TutorialStar starKey;

    void Start() {
        starAxe.StartShow();
        starKey.StartShow();

        axeEntity.onPickup += delegate {
			starAxe.Complete();
		};
        key.GetComponent<Entity>().onPickup += delegate {
			starKey.Complete();
		};
    }
    void Update() {
        if (!isPressed && Input.GetMouseButtonDown(0))
        {
            isPressed = true;
            downMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        else if (isPressed && Input.GetMouseButtonUp(0))
        {
            isPressed = false;

            InventoryCell slot = InventoryController.Instance.GetSelectedCell();
            if (slot != null)
            {
                if (slot.GetEntity().Equals(axeEntity))
                {
                    upMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // Short drags of one unit or less are treated as taps and ignored.
                    if (Vector2.Distance(downMousePos, upMousePos) > 1)
                    {
                        // Vector2.Angle returns only 0–180. The cross product's z equals minus the
                        // y of press-minus-release, so when it is positive the angle is flipped
                        // into 180–360, giving a full counter-clockwise angle.
                        float angle = Vector2.Angle(downMousePos - upMousePos, Vector2.right);
                        Vector3 radCross = Vector3.Cross(downMousePos - upMousePos, Vector2.right);

                        if (radCross.z > 0)
                            angle = 360 - angle;

                        // Worked example: press (0,2), release (0,0) gives (0,2), angle 90, z −2,
                        // so it is accepted. The reverse stroke gives 270 and is rejected. Only
                        // downward swings within 10° of vertical pass.
                        if (angle < 100 && angle > 80)
                        {
                            for (int i = 0; i < logs.Length; i++)
                            {
                                if (logs[i].GetComponent<Level074Log>().enabled)
                                {
                                    // && binds tighter than ||, so the log counts as upright when
                                    // z is within 5° of 0 or within 5° of 180.
                                    if (logs[i].eulerAngles.z > 355 || logs[i].eulerAngles.z < 5 || logs[i].eulerAngles.z > 175 && logs[i].eulerAngles.z < 185)
                                    {
                                        // The first enabled, upright log within 0.7 units wins,
                                        // and the loop stops there.
                                        if (Vector2.Distance(logs[i].position, transform.position) < 0.7f)
                                        {
                                            activeLog = logs[i].GetComponent<Level074Log>();
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (i == logs.Length - 1)
                                        {
                                            activeLog = null;
                                        }
                                    }
                                }

                            }

                            if (activeLog != null)
                            {
                                // The swing's start x sets the action. For example, with this
                                // object at x 0, a press at x −0.5 pushes the log right with force
                                // 150; a press within ±0.3 splits it.
                                if (downMousePos.x < transform.position.x - 0.3f)
                                {
                                    activeLog.AddedForce(new Vector2(150f, 0));
                                    activeLog = null;
                                    AudioManager.Instance.PlaySound("AxeHit");
                                }
                                else if (downMousePos.x > transform.position.x + 0.3f)
                                {
                                    activeLog.AddedForce(new Vector2(-150f, 0));
                                    activeLog = null;
                                    AudioManager.Instance.PlaySound("AxeHit");
                                }
                                else
                                {
                                    AudioManager.Instance.PlaySound("Blow");
                                    activeLog.CrashLog();
                                    crashCount++;
                                    // crashCount reaches 3 on the third split, which uses the axe
                                    // and reveals the key.
                                    if (crashCount > 2)
                                    {
                                        axeEntity.Use();
                                        key.DOFade(1f, 0.5f).OnComplete(()=> {
                                            key.GetComponent<Collider2D>().enabled = true;
                                        });
                                    }
                                    activeLog = null;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
