/*
 * Keeps settings and progress under fixed PlayerPrefs keys: Language as a string, and Balance,
 * Mute and one "Level" key per level as ints, where 1 means true. SetLang also switches
 * SmartLocalization's LanguageManager to the new language.
 */
using SmartLocalization;
using UnityEngine;

/// <summary>
/// The player's settings and progress, kept in PlayerPrefs.
/// </summary>
public class PreferencesManager : MonoBehaviour
{
    public static string LANGUAGE_EN = "en-US";
    public static string LANGUAGE_RU = "ru-RU";

    public static PreferencesManager Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public string GetLang()
    {
        return PlayerPrefs.GetString("Language", LANGUAGE_EN);
    }

    /// <summary>
    /// Stores the language and applies it.
    /// </summary>
    public void SetLang(string lang)
    {
        PlayerPrefs.SetString("Language", lang);
        LanguageManager.Instance.ChangeLanguage(lang);
    }

    public int GetBalance()
    {
        // A balance never stored reads as 0.
        return PlayerPrefs.GetInt("Balance");
    }

    public void SetBalance(int balance)
    {
        PlayerPrefs.SetInt("Balance", balance);
    }

    public bool IsLevelCompleted(int level)
    {
        // The key is not padded, so level 8 uses "Level8". A level never set reads 0 and so counts
        // as not completed, and the same holds for Mute in IsMute.
        return PlayerPrefs.GetInt("Level" + level) == 1;
    }

    public void SetLevelCompleted(int level)
    {
        PlayerPrefs.SetInt("Level" + level, 1);
    }

    public bool IsMute()
    {
        return PlayerPrefs.GetInt("Mute") == 1;
    }

    public void SetMute(bool mute)
    {
        PlayerPrefs.SetInt("Mute", mute ? 1 : 0);
    }
}
