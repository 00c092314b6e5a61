/*
 * Runs the mouse peeking cycle: Start and each mouse's fade-out call ShowMouses, which picks a
 * random mouse until one has been tapped. A tap with any selected item uses that item, reveals the
 * mouse sprite and the key (its collider on after the fade), and turns this collider off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level010MouseController : MonoBehaviour, IPointerClickHandler
{
    public Level010Mouse[] mouses;
    public SpriteRenderer mouse;
    public Entity keyEntity;
    int preRand = 0;
	 
	 public TutorialStar star;
    void Start()
    {
		keyEntity.onPickup+=()=>
		{
			star.Complete();
		};
		
        ShowMouses();
    }
    public void ShowMouses()
    {
        // The loop breaks at the first used mouse, so RepeatShow runs only when the last index is
        // reached with no mouse used.
        for(int i = 0 ;i< mouses.Length ; i++)
        {
            if(mouses[i].IsUsed==true)
                break;
            if(i == mouses.Length-1)
                RepeatShow();
        }
    }
    private void RepeatShow()
    {
        int rand = Random.Range(0, mouses.Length);
        // preRand starts at 0, so the first mouse shown is never index 0, and the same mouse never
        // peeks twice in a row.
        if(preRand != rand)
        {
            preRand = rand;
            mouses[rand].ShowMouse();
        }
        else
            RepeatShow();
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if(cell != null)
        {
            TutorialController.Instance.Reset();
            AudioManager.Instance.PlaySound("DragWoodLooped");
            cell.GetEntity().Use();
            mouse.DOFade(1, 0.5f);
            keyEntity.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(()=>
            {
                keyEntity.GetComponent<Collider2D>().enabled = true;
            });
            GetComponent<Collider2D>().enabled = false;
        }
    }
}
