/*
 * Pushing the rod into the hole fills the bag with water. A tap with the rod selected moves it 0.5
 * right and 0.25 up of the hole in 0.8 s, then slides it to 0.1 right in 0.3 s as the push. The
 * push's end starts a timeline: this sprite fades in over 0.3 s, the empty bag fades out and the
 * filled one fades in from 0.5 to 1.5 s, and the splash appears with a sound from 0.6 to 1.0 s.
 * After that, the water fades in, the splash fades out from 1.8 to 2.8 s, and the filled bag's
 * collider turns on.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level069Hole : MonoBehaviour, IPointerClickHandler
{
    public Entity rogEntity;
    public SpriteRenderer water;
    public SpriteRenderer splatWater;
    public SpriteRenderer bagWithWater;
    public SpriteRenderer bag;

    public TutorialStar starHole;
    public TutorialStar starWater;

    // Use this for initialization
    void Start ()
    {
        starHole.StartShow();
        starWater.StartShow();

        bagWithWater.GetComponent<Entity>().onPickup += () =>
        {
            starWater.Complete();
        };
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(rogEntity))
        {
            starHole.Complete();
            rogEntity.transform.DOScale(150, 0.5f).OnComplete(()=> 
            {
                rogEntity.transform.DOScale(90, 0.3f);
            });
            // Turns the rod back to zero degrees during the approach.
            rogEntity.transform.DORotate(new Vector3(0f, 0f, 0), 0.8f);
            rogEntity.transform.DOMove(new Vector3(transform.position.x + 0.5f, transform.position.y + 0.25f, -0.1f), 0.8f).OnComplete(() =>
            {
                rogEntity.transform.DOMove(new Vector3(transform.position.x + 0.1f, transform.position.y + 0.25f, -0.1f), 0.3f).OnStart(()=>
                {
                    AudioManager.Instance.PlaySound("Blow");
                }).OnComplete(()=> 
                {
                    GetComponent<SpriteRenderer>().DOFade(1, 0.3f);
                    rogEntity.Use();
                    bagWithWater.DOFade(1f, 1f).SetDelay(0.5f).OnComplete(()=> 
                    {
                        water.DOFade(1, 1.0f);
                        // The 0.3 s delay lets the water start appearing before the splash clears;
                        // the bag becomes collectable only after the splash is gone.
                        splatWater.DOFade(0, 1.0f).SetDelay(0.3f).OnComplete(()=>
                        {
                            bagWithWater.GetComponent<Collider2D>().enabled = true;
                        });
                    });
                    bag.DOFade(0f, 1f).SetDelay(0.5f);
                    splatWater.DOFade(1f, 0.4f).SetDelay(0.6f).OnStart(()=>
                    {
                        AudioManager.Instance.PlaySound("Water2");
                    });
                    // Turned off only after the 1.1 s approach and push have finished.
                    GetComponent<Collider2D>().enabled = false;
                    this.enabled = false;
                });
            });
        }
    }
}
