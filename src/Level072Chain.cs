/*
 * Clicking the chain with the laser cutter selected flies the cutter to a point 1.05 left of the
 * chain while it pops in size and straightens. On arrival the chain fades and the cutter is used.
 * One second later the door sequence starts: dust plays, the door fades, alien dust plays, the
 * alien fades, and the level completes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Level072Chain : MonoBehaviour,  IPointerClickHandler {

    public Entity cuterWithLaser;
    public ParticleSystem dust;
    public ParticleSystem alienDust;
    public LocationController controller;
    public SpriteRenderer door;
    public SpriteRenderer alien;
    public TutorialStar starChain;

    void Start() {
        starChain.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData) {
         InventoryCell slot = InventoryController.Instance.GetSelectedCell();

        if (slot != null) {
            if (slot.GetEntity().Equals(cuterWithLaser)) {
                // The collider is turned off at once so clicks during the 0.8 s flight cannot
                // restart the sequence.
                GetComponent<Collider2D>().enabled = false;
                starChain.Complete();
                cuterWithLaser.transform.DOScale(100f, 0.5f).OnComplete(()=> {
                    cuterWithLaser.transform.DOScale(50f, 0.3f);
                });
                cuterWithLaser.transform.DORotate(new Vector3(0f, 0f, 0f), 0.8f, RotateMode.Fast);
                cuterWithLaser.transform.DOMove(new Vector3(transform.position.x - 1.05f, transform.position.y, -0.1f), 0.8f).OnComplete(() => {
                    AudioManager.Instance.PlaySound("Electricity");
                    GetComponent<SpriteRenderer>().DOFade(0f, 0.5f).SetDelay(0.5f).OnStart(()=> {
                        cuterWithLaser.Use();
                    });
                    // Total timing: 0.8 s flight, 1 s wait, 5 s delay plus a 2 s door fade, then a
                    // 3 s delay plus a 1 s alien fade. The level therefore completes about 12.8 s
                    // after the click.
                    Invoke("OpenDoor", 1f);
                    enabled = false;
                });
            }
        }
    }

    void OpenDoor() {
        dust.Play();
        AudioManager.Instance.PlaySound("Steam");
        door.DOFade(0f, 2f).SetDelay(5f).OnComplete(()=> {
            alienDust.Play();
             alien.DOFade(0f, 1f).SetDelay(3f).OnComplete(()=> {
                   controller.CompleteLevel();
                });
             });
    }
}
