/*
 * Moves this platform to the summed heights of the first three valves. When the platform settles
 * inside a narrow band, it unlocks the key and freezes every valve in the array.
 */
using DG.Tweening;
using UnityEngine;

public class Level076ValveController : MonoBehaviour {

    public Level076Valve[] valves;
    public SpriteRenderer key;
    public Sprite activeKey;
    public TutorialStar starKey;

    private void Start()
    {
        key.GetComponent<Entity>().onPickup += () => starKey.Complete();
    }

    public void MovingPlatform()
    {
        float heigth = Heigth();
        // The target is clamped to 0–2.9. For example, 1.2 + 1.0 + 1.3 = 3.5 becomes 2.9, which
        // lies outside the success band.
        if (heigth > 2.9f)
        {
            heigth = 2.9f;
        }
        else if (heigth < 0)
        {
            heigth = 0;
        }
        transform.DOLocalMoveY(heigth, 0.5f).OnComplete(delegate () {
            // The band is checked on the position after the tween and must lie strictly between
            // 2.45 and 2.58; a sum of 2.5 passes.
            if (transform.localPosition.y > 2.45f)
            {
                if(transform.localPosition.y < 2.58f)
                {
                    starKey.StartShow();
                    OnEnd();
                }
            }
        });
    }

    private float Heigth()
    {
        return valves[0].Heigth + valves[1].Heigth + valves[2].Heigth;
    }

    private void OnEnd()
    {
        key.GetComponent<Collider2D>().enabled = true;
        key.DOFade(1f, 1f);
        key.sprite = activeKey;
        for (int i = 0; i < valves.Length; i++)
        {
            valves[i].star.Complete();
            valves[i].GetComponent<Collider2D>().enabled = false;
            valves[i].enabled = false;
        }
    }
}
