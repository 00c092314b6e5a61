/*
 * Runs a shell game with three rounds. Tapping the key lowers any raised thimble and, one second
 * later, plays the table shuffle clip chosen by mixCount, hiding the key and placing it at that
 * round's x. Level039Table.CompleteAnimation then stops the Animator, makes the thimbles clickable
 * and shows the key. Cups report clicks through ClickCup. Lifting the cup whose x lies within 0.3
 * of this object counts a round, and the third such round sends the key to the inventory and
 * slides the table away. A wrong cup resets mixCount to 0 and returns every cup to its start
 * position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level039Key : MonoBehaviour,IPointerClickHandler {

    public Transform[] thimbles;
    public Entity key;
    public Level039Table tableController;

    private int mixCount;
    public TutorialStar[] stars;
	// Use this for initialization
	void Start () {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].StartShow();
        }
	}

    public void OnPointerClick(PointerEventData eventData)
    {
        // A tap completes only the last star; the others complete when the third round is won.
        stars[stars.Length - 1].Complete();
        MoveDown();
        AudioManager.Instance.PlaySound("Tap");
    }

    public void ClickCup(Level039Cup cup)
    {
        // Clicks count only while mixCount is 0 to 2; once three rounds are won, cup clicks are
        // ignored.
        if (mixCount <= 2) {
            AudioManager.Instance.PlaySound("Tap");
            // Only a cup at or below the lowered height of 0.3 can be lifted, so a cup that is
            // already up is not lifted again.
            if (cup.transform.localPosition.y <= 0.3f)
            {
                MoveUp(cup, true);
            }
        }
    }

    private void MoveDown()
    {
        // The key collider stays off until a correct lift, and the thimble colliders stay off
        // until the shuffle clip ends.
        key.GetComponent<Collider2D>().enabled = false;
        for (int i = 0; i < thimbles.Length; i++)
        {
            thimbles[i].GetComponent<Collider2D>().enabled = false;
            if (thimbles[i].transform.localPosition.y > 0.3f) {
                thimbles[i].transform.DOLocalMoveY(0.3f, 0.5f);
            }
        }
        // The one-second delay lets the 0.5 s lowering tweens finish before the shuffle starts.
        Invoke("Mix", 1);
    }

    private void Mix()
    {
        // mixCount picks both the clip and the key's hidden x: round 0 puts the key at -1.05,
        // round 1 at -0.15 and round 2 at 0.75.
        switch (mixCount)
        {
            case 0:
                tableController.GetComponent<Animator>().PlayInFixedTime("Thimbles");
                key.transform.localPosition = new Vector3(-1.05f, 0.18f, -0.01f);
                break;   
            case 1:
                tableController.GetComponent<Animator>().PlayInFixedTime("Thimbles1");
                key.transform.localPosition = new Vector3(-0.15f, 0.18f, -0.01f);
                break;   
            case 2:
                tableController.GetComponent<Animator>().PlayInFixedTime("Thimbles2");
                key.transform.localPosition = new Vector3(0.75f, 0.18f, -0.01f);
                break;      
        }
        key.GetComponent<SpriteRenderer>().enabled = false;
        // Enabling the Animator starts the chosen clip; Level039Table disables it again when the
        // clip ends.
        tableController.GetComponent<Animator>().enabled = true;
    }

    private void MoveUp(Level039Cup cup, bool isChechecking)
    {
        for (int i = 0; i < thimbles.Length; i++)
        {
            // Disabling every thimble collider stops a second cup from being clicked while this
            // one rises.
            thimbles[i].GetComponent<Collider2D>().enabled = false;
        }
        cup.transform.DOLocalMoveY(1, 0.5f).OnComplete(() =>
        {
            if (isChechecking) {
                // The answer is judged by this object's x, not the key entity's, against the
                // lifted cup's x with a 0.3 tolerance.
                if (Mathf.Abs(transform.position.x - cup.transform.position.x) < 0.3f)
                {
                    // Re-enabling the key collider lets the player tap the key to start the next
                    // round.
                    key.GetComponent<Collider2D>().enabled = true;
                    mixCount++;                
                    // On the third correct lift mixCount goes from 2 to 3, which ends the game
                    // here and also locks ClickCup.
                    if (mixCount > 2)
                    {
                        key.enabled = true;
                        key.PushToInventory();
                        for (int i = 0; i < stars.Length; i++)
                        {
                            stars[i].Complete();
                        }
                        AudioManager.Instance.PlaySound("DragWood");
                        tableController.transform.DOLocalMoveX(-5, 1.5f).SetDelay(0.5f);
                    }
                }
                else
                {
                    AudioManager.Instance.PlaySound("Error");
                    // Zeroing the count makes the next key tap start again from the first clip.
                    mixCount = 0;
                    for (int i = 0; i < thimbles.Length; i++)
                    {
                        thimbles[i].GetComponent<Collider2D>().enabled = false;
                        if (thimbles[i].transform.localPosition.y <= 0.3f)
                        {
                            thimbles[i].DOLocalMoveY(1, 0.5f).OnComplete(() =>
                            {
                                // This completion runs once for each thimble that was down, so the
                                // key becomes tappable when the first of them finishes rising.
                                key.GetComponent<Collider2D>().enabled = true;
                            });
                        }
                    }
                    // The 0.5 s wait matches the lift tweens above, so the cups are reset only
                    // after they have risen.
                    Invoke("MoveToStartPos", 0.5f);
                }
            }
        });
    }

    private void MoveToStartPos()
    {
        for (int i = 0; i < thimbles.Length; i++)
        {
            thimbles[i].GetComponent<Level039Cup>().ToStartPos();
        }
        for (int i = 0; i < thimbles.Length; i++)
        {
            // Lifting with isChechecking false raises each cup without judging or scoring it.
            MoveUp(thimbles[i].GetComponent<Level039Cup>(), false);
        }
        // The key slides back to -0.15, the same x that round 1 uses.
        key.transform.DOLocalMoveX(-0.15f, 0.3f);
    }

}
