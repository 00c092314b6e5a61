/*
 * Releases the halves of a split log: each half gets its collider enabled, fades in over 0.2
 * seconds and becomes dynamic. Then halfs[0] is pushed left and halfs[1] right by a random
 * horizontal force, so the array needs at least two entries.
 */
using DG.Tweening;
using UnityEngine;

public class Level074LogHalf : MonoBehaviour {

    public Rigidbody2D[] halfs;

	public void AddedForce()
    {
        for (int i = 0; i < halfs.Length; i++)
        {
            halfs[i].GetComponent<Collider2D>().enabled = true;
            halfs[i].GetComponent<SpriteRenderer>().DOFade(1f, 0.2f);
            halfs[i].isKinematic = false;
        }

        int xFirst = Random.Range(-100, -150);
        int xSecond = Random.Range(100, 150);

        halfs[0].AddForce(new Vector2(xFirst, 0));
        halfs[1].AddForce(new Vector2(xSecond, 0));

        this.enabled = false;
    }
}
