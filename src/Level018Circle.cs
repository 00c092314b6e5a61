using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Each click turns the ring by angle degrees, lowering z, over 0.2 s, with its collider off during
/// the turn. angleRotate keeps the z angle from before the turn, rounded to the nearest degree: z
/// 89.7 gives 90, so with angle 45 the ring goes to 45.
/// </summary>
public class Level018Circle : MonoBehaviour, IPointerClickHandler {
  public int angle;
  public int angleRotate { get; private set; }
  public Level018CircleController circleController;
  private void Start() {
    angleRotate = 0;
  }
  public void OnPointerClick(PointerEventData eventData) {
    GetComponent<Collider2D>().enabled = false;
    angleRotate = (int) (transform.eulerAngles.z + 0.5f);
    AudioManager.Instance.PlaySound("Tap");
    transform.DORotate(new Vector3(0, 0, angleRotate - angle), 0.2f, RotateMode.FastBeyond360).OnComplete(() => {
      GetComponent<Collider2D>().enabled = true;
    });
  }
}
