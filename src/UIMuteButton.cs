using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A mute button: a tap mutes or unmutes the game's sounds, and its icon shows the state.
/// </summary>
[RequireComponent(typeof(Button))]
public class UIMuteButton : MonoBehaviour
{
    public Sprite iconSoundOn;
    public Sprite iconSoundOff;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(SwitchMute);
    }

    public void SwitchMute()
    {
        PreferencesManager.Instance.SetMute(!PreferencesManager.Instance.IsMute());
        AudioManager.Instance.PlaySound("Tap");
        UpdateMuteIconState();
    }

    public void UpdateMuteIconState()
    {
        GetComponent<Image>().sprite = PreferencesManager.Instance.IsMute() ? iconSoundOff : iconSoundOn;
    }
}
