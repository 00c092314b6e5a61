// A small replacement for SmartLocalization: the LanguageManager that holds the loaded language.
namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;

        /// <summary>Created on first use.</summary>
        public static LanguageManager Instance => instance ?? (instance = new LanguageManager());

        /// <summary>The culture code of the loaded language, or null before any is loaded.</summary>
        public string CurrentlyLoadedCulture { get; private set; }

        public void ChangeLanguage(string cultureCode) => CurrentlyLoadedCulture = cultureCode;
    }
}
