/*
 * Ends the ring puzzle: for each ring it turns off the collider and fades out both the ring and
 * the liters entry at the same index over 1 s, so liters needs at least as many entries as
 * circles.
 */
using DG.Tweening;
using UnityEngine;

public class Level018CircleController : MonoBehaviour {
  public Level018Circle[] circles;
  public SpriteRenderer[] liters;
  public LocationController controller;
  public void CompleteLevel() {
    for (int i = 0; i < circles.Length; i++) {
      circles[i].GetComponent<Collider2D>().enabled = false;
      circles[i].GetComponent<SpriteRenderer>().DOFade(0, 1f);
      liters[i].DOFade(0, 1f);
    }
  }
}
