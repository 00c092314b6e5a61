/*
 * Once every part is placed, powers up the robot so it offers a key that then goes to the
 * inventory.
 */
using DG.Tweening;
using UnityEngine;

public class Level070RobotController : MonoBehaviour
{
    public Level070Part[] parts;
    public SpriteRenderer hand;
    public SpriteRenderer handWithKey;
    public SpriteRenderer key;
    
    public void CheckParts()
    {
        // The first part still enabled ends the scan, so only reaching the last index with all
        // disabled triggers: with 3 parts, i reaches 2. An empty array triggers nothing.
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i].enabled)
            {
                break;
            }

            if (i == parts.Length - 1)
            {
                AudioManager.Instance.PlaySound("Electricity");
                // The hand starts fading 2 s after the sound, and the hand with the key and the
                // key fade in with it.
                hand.DOFade(0f, 0.5f).SetDelay(2).OnStart(() =>
                {
                    handWithKey.DOFade(1, 0.4f).OnStart(() =>
                    {
                        key.DOFade(1, 0.4f);
                    }).OnComplete(()=> 
                    {
                        Invoke("TakeKey", 0.5f);
                    });
                });
            }
        }
    }

    private void TakeKey()
    {
        // After the key goes to the inventory, the hand and every part sprite on the robot fade
        // away.
        key.GetComponent<Entity>().PushToInventory(false);
        handWithKey.DOFade(0, 1.0f);
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i].robotPart.DOFade(0, 1.0f);
        }
    }
}
