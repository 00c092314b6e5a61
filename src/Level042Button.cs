/*
 * Switches the fan. Each click completes the star and toggles fanPowerState between 0, with the
 * fan Animator off, and 1, with it on. Level042Ball applies its lift only in state 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level042Button : MonoBehaviour, IPointerClickHandler {

    public Animator fan;
    public TutorialStar starButton;

    public int fanPowerState {
        get;
        private set;
    }

	void Start () {
        fanPowerState = 0;
	}
	
    public void OnPointerClick(PointerEventData eventData)
    {
        starButton.Complete();
        FanPower();
        AudioManager.Instance.PlaySound("Tap");
    }

    private void FanPower()
    {
        switch (fanPowerState)
        {
            case 0:
                fan.enabled = true;
                fanPowerState++;
                break;
            case 1:
                fan.enabled = false;
                fanPowerState = 0;
                break;
        }
    }
}
