/*
 * Runs the melting step. At Start it shows four tutorial stars and completes three of them as the
 * forceps, bucket and iron are picked up. Using the bucket of iron on the fire melts the iron into
 * metal; using the forceps once the metal is fully shown completes the fire star and pushes the
 * bucket of metal into the inventory. Any other click plays an error sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level038Bonfire : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer ironInBucket;
    public SpriteRenderer metalInBucket;
    public Entity bucketWithIronEntity;
    public Entity forcepsEntity;
    public Entity bucketWithMetalEntity;
    public Entity ironEntity;
    public Entity buckEntity;

    public TutorialStar starBuck;
    public TutorialStar starForceps;
    public TutorialStar starIron;
    public TutorialStar starFire;

    private void Start()
    {
        starForceps.StartShow();
        forcepsEntity.onPickup += () =>
        {
            starForceps.Complete();
        };

        starBuck.StartShow();
        buckEntity.onPickup += () =>
        {
            starBuck.Complete();
        };

        starIron.StartShow();
        ironEntity.onPickup += () =>
        {
            starIron.Complete();
        };

        starFire.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InventoryCell cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(bucketWithIronEntity))
        {
            AudioManager.Instance.PlaySound("AxeHit");
            // The move target copies this object's position, including z, so the bucket lands on
            // the fire.
            bucketWithIronEntity.transform.DOMove(new Vector3(transform.position.x, transform.position.y, transform.position.z), 0.5f).OnComplete(() =>
            {
                GetComponent<SpriteRenderer>().DOFade(1f, 0.25f);
                ironInBucket.DOFade(1f, 0.5f).OnComplete(() =>
                {
                    // The metal becomes fully opaque about four seconds after the click: 0.5 s
                    // move, 0.5 s iron fade, 2 s delay and a 1 s fade.
                    metalInBucket.DOFade(1f, 1f).SetDelay(2);
                    ironInBucket.DOFade(0f, 1f).SetDelay(2);
                });
                bucketWithIronEntity.Use();
            });
            bucketWithIronEntity.transform.DORotate(new Vector3(0f, 0f, 333f), 0.5f);
        }
        else
        {
            // Checking for alpha 1 holds back the forceps until the metal fade has finished;
            // earlier clicks fall through to the error sound.
            if (cell != null && metalInBucket.color.a >= 1f && cell.GetEntity().Equals(forcepsEntity))
            {
                AudioManager.Instance.PlaySound("Tap");
                forcepsEntity.transform.DORotate(new Vector3(0f, 0f, 30f), 0.5f);
                forcepsEntity.transform.DOMove(new Vector3(transform.position.x + 0.2f, transform.position.y - 0.2f, transform.position.z), 0.5f).OnComplete(() =>
                {
                    starFire.Complete();
                    forcepsEntity.Use();
                    metalInBucket.DOFade(0f, 0.5f);
                    GetComponent<SpriteRenderer>().DOFade(0f, 0.5f);
                    bucketWithMetalEntity.PushToInventory(true);
                    enabled = false;
                });
            }
            else
            {
                AudioManager.Instance.PlaySound("Error");
            }
        }
    }
}
