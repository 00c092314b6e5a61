/*
 * Shows the coin balance stored by PreferencesManager in a text label and deducts costs from it,
 * refreshing the label after each change; the first instance to wake becomes the shared Instance.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIBalance : MonoBehaviour
{
    public static UIBalance Instance { get; set; }

    public Text coinsLabel;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

    }

    public void UpdateBalance()
    {
        coinsLabel.text = PreferencesManager.Instance.GetBalance().ToString();
    }

    public int GetBalance()
    {
        return PreferencesManager.Instance.GetBalance();
    }

    public void MinusBalance(int cost)
    {
        int balance = GetBalance() - cost;
        PreferencesManager.Instance.SetBalance(balance);
        UpdateBalance();
    }
}
