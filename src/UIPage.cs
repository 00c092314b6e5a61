using UnityEngine;

/// <summary>
/// A page of the menu; Back returns to its previous page.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class UIPage : MonoBehaviour
{
    public UIManager.Page page;
    public UIPage previousPage;
}
