/*
 * Pouring the water bag on the flame reveals the key. A tap with the bag selected uses it and
 * starts a one-second fade of the bag. As that fade starts, the splash, this sprite and the key
 * fade in, with a sound and steam. When it ends, the bag and splash fade out and this object stops
 * taking taps. The key's collider turns on only when the key is fully visible, and picking it up
 * completes the star.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level069Flame : MonoBehaviour, IPointerClickHandler
{
    public Entity bagWithWaterEntity;
    public SpriteRenderer key;
    public SpriteRenderer bagWithWater;
    public SpriteRenderer waterSplat;
    public ParticleSystem steam;

    public TutorialStar starKey;

    // Use this for initialization
    void Start ()
    {
        starKey.StartShow();
        key.GetComponent<Entity>().onPickup += () =>
        {
            starKey.Complete();
        };
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();
        if (cell != null && cell.GetEntity().Equals(bagWithWaterEntity))
        {
            bagWithWaterEntity.Use();
            // OnStart launches the other one-second fades together with this one, so everything
            // appears at once.
            bagWithWater.DOFade(1f, 1f).OnStart(() =>
            {
                waterSplat.DOFade(1f, 1f);
                GetComponent<SpriteRenderer>().DOFade(1f, 1f);
                key.DOFade(1, 1.0f).OnComplete(()=>
                {
                    key.GetComponent<Collider2D>().enabled = true;
                });
                AudioManager.Instance.PlaySound("Steam");
                steam.Play();
            }).OnComplete(()=> 
            {
                bagWithWater.DOFade(0f, 1f).OnStart(() =>
                {
                    waterSplat.DOFade(0f, 1f);
                });
                // Both are turned off when the first fade ends, one second after the tap, not at
                // the tap itself.
                GetComponent<Collider2D>().enabled = false;
                this.enabled = false;
            });
        }
    }
}
