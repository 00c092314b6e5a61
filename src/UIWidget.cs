using UnityEngine;

/// <summary>
/// A widget of the UI that UIManager loads and shows.
/// </summary>
public abstract class UIWidget : MonoBehaviour
{
    public abstract void Show();

    public abstract void Hide();

    public abstract void Initialize();

    public abstract void OnWidgetEnable();
}
