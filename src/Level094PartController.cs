/*
 * Shows the tile field when Level094Button asks. After every tile click it checks whether all
 * tiles are valid, and if they are, it locks the tiles, shrinks the field toward a corner and
 * completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level094PartController : MonoBehaviour
{
    public Level094Part[] parts;
    public LocationController controller;

    public void ShowField()
    {
        // The object is activated first so the growth to scale 1 and the move to local (0, 1,
        // -0.05) can be seen.
        gameObject.SetActive(true);

        transform.DOScale(1, 1f);
        transform.DOLocalMove(new Vector3(0, 1f, -0.05f), 1f);
    }

    public void CheckParts()
    {
        // Breaks at the first invalid tile and opens only on reaching the last index. An empty
        // array does nothing.
        for (int i = 0; i < parts.Length; i++)
        {
            if (!parts[i].IsValid())
            {
                break;
            }

            if(i == parts.Length - 1)
            {
                OpenDoor();
            }
        }
    }

    void OpenDoor()
    {
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i].GetComponent<Collider2D>().enabled = false;
        }

        // After a 0.5 s delay, the field moves to (1.51, 1.43) while it scales to 0.11, both over
        // 0.5 s. When the shrink ends, the field is hidden and the level completes.
        transform.DOLocalMove(new Vector3(1.51f, 1.43f, -0.05f), 0.5f).SetDelay(0.5f).OnStart(()=> 
        {
            transform.DOScale(0.11f, 0.5f).OnComplete(()=> 
            {
                gameObject.SetActive(false);
                controller.CompleteLevel();
            });
        });
    }
}
