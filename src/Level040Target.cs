/*
 * A target is knocked down on its first hit: that hit completes its star, fades it out and plays
 * its sound. IsCrash then makes later hits do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class Level040Target : MonoBehaviour {

    public bool IsCrash
    {
        get;
        private set;
    }

    public TutorialStar star;

	void Start () {
        star.StartShow();
	}

    public void HitTarget()
    {
        if (!IsCrash) {
            star.Complete();
            IsCrash = true;
            GetComponent<SpriteRenderer>().DOFade(0, 0.5f);
            GetComponent<AudioSource>().Play();
        }
    }
}
