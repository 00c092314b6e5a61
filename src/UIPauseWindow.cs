/// <summary>
/// The pause window, with a mute button.
/// </summary>
public class UIPauseWindow : UIWindow
{
    public UIMuteButton muteButton;

    public void UpdateMuteIconState()
    {
        muteButton.UpdateMuteIconState();
    }
}
