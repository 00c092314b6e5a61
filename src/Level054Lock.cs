/*
 * Unlocks the door when the lock is clicked while the key entity is selected in the inventory. The
 * click tweens the key onto the lock. When that move ends, the lock fades, the key is used, and
 * 0.3 seconds later the tip fades and the level completes.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Plugins;

public class Level054Lock : MonoBehaviour, IPointerClickHandler {

    public LocationController controller;
	public Entity keyEntity;
    public SpriteRenderer tip;
    public TutorialStar starLock;
    public TutorialStar starKey;

    private void Start()
    {
        starLock.StartShow();

        keyEntity.onPickup += () => starKey.Complete();
    }

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        // A missing selection or any other entity leaves the lock as it is.
        var cell = InventoryController.Instance.GetSelectedCell();

        if (cell != null && cell.GetEntity().Equals(keyEntity))
        {
            // Disabling the collider at once stops a second click from replaying the unlock during
            // the key's move.
            GetComponent <Collider2D>().enabled = false;
            starLock.Complete();

            keyEntity.transform.DOScale(150f, 0.5f).OnComplete(() =>
            {
                keyEntity.transform.DOScale(100f, 0.3f);
            });

            keyEntity.transform.DORotate(new Vector3(0, 0, 280f), 0.8f);
            // The key lands 0.2 units right of and below the lock over 0.8 seconds, the same
            // length as the rotation, so the fade, sound and use wait for both.
            keyEntity.transform.DOMove(new Vector2(transform.position.x + 0.2f, transform.position.y - 0.2f), 0.8f).OnComplete (() => 
            {
                GetComponent<SpriteRenderer>().DOFade(0f, 0.3f);
                AudioManager.Instance.PlaySound("Unlock");
                keyEntity.Use();
                Invoke("OpenThisDoor", 0.3f);
            });
        }
    }

    #endregion

    private void OpenThisDoor()
    {
	    tip.DOFade (0, 0.8f);
        controller.CompleteLevel();
    }
}
