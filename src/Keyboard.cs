using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A keypad. Its keys are its child objects, named by their symbol; a tap types the key nearest
/// to the tapped point. A code as long as the password is checked: the right one calls
/// OnCorrectPassword, a wrong one plays "Error" and is cleared.
/// </summary>
public class Keyboard : MonoBehaviour, IPointerClickHandler
{
    public LocationController controller;

    public string password;

    private string code = string.Empty;

    public void OnPointerClick(PointerEventData eventData)
    {
        Vector2 point = Camera.main.ScreenToWorldPoint(eventData.position);
        Transform key = null;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (key == null || Vector2.Distance(child.position, point) < Vector2.Distance(key.position, point))
            {
                key = child;
            }
        }
        if (key == null)
        {
            return;
        }

        code += key.name;
        if (code.Length >= password.Length)
        {
            if (code.Equals(password))
            {
                OnCorrectPassword();
            }
            else
            {
                AudioManager.Instance.PlaySound("Error");
            }
            code = string.Empty;
        }
    }

    public virtual void OnCorrectPassword()
    {
        controller.CompleteLevel();
    }
}
