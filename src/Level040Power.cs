/*
 * Holds the power bar. MovePowerLine makes its y scale swing toward 1 and back with no end, until
 * Level040Ball kills the tween.
 */
using UnityEngine;
using DG.Tweening;

public class Level040Power : MonoBehaviour {

	private SpriteRenderer powerLine;
	// Use this for initialization
	void Start () {
		powerLine = GetComponent<SpriteRenderer>();
	}
	
	public void MovePowerLine()
    {
        powerLine.transform.DOScaleY(1, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }
}
