/*
 * Runs the menu UI. On Start it builds window prefabs from Resources into a name-keyed dictionary,
 * creates the level buttons and picks a language from the saved setting or the system language.
 * Windows open on a stack: showing one hides the window below and fades in a dim overlay, and
 * closing one reveals the previous window or fades the overlay out. Pages switch by cross-fading
 * their CanvasGroups. A lock flag ignores new switches until the incoming page has finished fading
 * in. The back and in-menu mute buttons are shown only away from the main page.
 */
using System.Collections.Generic;
using DG.Tweening;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public delegate void OnShowLevelHandler();

    /// <summary>
    /// These names are the dictionary keys that LoadWidgets registers and that callers pass to
    /// ShowWindow.
    /// </summary>
    public static string WIDGET_HELP_WINDOW = "HelpAndPassWindow";
    public static string WIDGET_PAUSE_WINDOW = "PauseWindow";
    public static string WIDGET_SHOP_WINDOW = "ShopWindow";
    public static string WIDGET_LAST_LEVEL_WINDOW = "LastLevelWindow";
    public static string WIDGET_BEGGAR_WINDOW = "BeggarWindow";
    public static string WIDGET_END_LEVEL_WINDOW = "EndLevelWindow";


    /// <summary>
    /// GetPageByType matches these values against each UIPage's page field.
    /// </summary>
    public enum Page
    {
        MAIN = 0,
        LEVELS
    }

    public static UIManager Instance { get; private set; }

    public UIPage[] pages;
    public UIPage currentPage;
    public UIPage previousPage;

    public UILevelsController levelsController;

    public Button backButton;
    public Button muteButtonMenu;
    public Button muteButtonMainMenu;

    public GameObject uiMenu;
    public GameObject uiInventory;
    public GameObject uiBackground;

    public Image langIcon;
    public Sprite langIconEN;
    public Sprite langIconRU;

    /// <summary>
    /// SwitchPage sets this flag and clears it when the incoming page's fade-in completes, so calls
    /// made in between do nothing.
    /// </summary>
    private bool uiLocked = false;

    public Transform widgetsParent;

    public Image windowsBlackHover;

    /// <summary>
    /// The top entry is the visible window. The stack is created on the first ShowWindow, and
    /// CloseWindow and GetCurrentWindow read it directly, so they expect ShowWindow to have run
    /// once.
    /// </summary>
    private Stack<UIWindow> windowsStack;

    private Dictionary<string, UIWidget> widgets;

    /// <summary>
    /// Only the first instance to wake is stored; later instances leave Instance unchanged.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

    }

    private void Start()
    {
        // Widgets are loaded first, so the windows exist before anything else in Start runs.
        LoadWidgets();

        levelsController.InstanceLevelsButtons();

        // A non-empty saved "Language" value is reapplied through LanguageManager. Otherwise
        // Russian, Belarusian or Ukrainian system languages store RU and every other language
        // stores EN.
        if (!PlayerPrefs.GetString("Language").Equals(string.Empty))
        {
            LanguageManager.Instance.ChangeLanguage(PreferencesManager.Instance.GetLang());
        }
        else
        {
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
            {
                PreferencesManager.Instance.SetLang(PreferencesManager.LANGUAGE_RU);
            } else
            {
                PreferencesManager.Instance.SetLang(PreferencesManager.LANGUAGE_EN);
            }
        }

        UpdateLangIcon();
    }

    /// <summary>
    /// The icon shows the language the toggle would switch to: when EN is current it shows the RU
    /// sprite.
    /// </summary>
    public void UpdateLangIcon()
    {
        if (PreferencesManager.Instance.GetLang() == PreferencesManager.LANGUAGE_EN)
        {
            langIcon.sprite = langIconRU;
        } else
        {
            langIcon.sprite = langIconEN;
        }
    }

    /// <summary>
    /// Any stored language other than EN switches to EN.
    /// </summary>
    public void ChangeLanguage()
    {
        if (PreferencesManager.Instance.GetLang() == PreferencesManager.LANGUAGE_EN)
        {
            PreferencesManager.Instance.SetLang(PreferencesManager.LANGUAGE_RU);
        } else
        {
            PreferencesManager.Instance.SetLang(PreferencesManager.LANGUAGE_EN);
        }

        AudioManager.Instance.PlaySound("Tap");
        UpdateLangIcon();
    }


    /// <summary>
    /// The prefab at the given Resources path must carry a UIWidget. A repeated name makes
    /// Dictionary.Add throw.
    /// </summary>
    private void LoadSingleWidget(string name, string path)
    {
        GameObject go =  GameObject.Instantiate((GameObject)Resources.Load(path));
        UIWidget widget = go.GetComponent<UIWidget>();
        go.transform.SetParent(widgetsParent);
        widget.Initialize();
        widgets.Add(name, widget); 
    }

    private void LoadWidgets()
    {
        widgets = new Dictionary<string, UIWidget>();
        LoadSingleWidget(WIDGET_HELP_WINDOW, "Windows/HelpAndPassWindow");
        LoadSingleWidget(WIDGET_PAUSE_WINDOW, "Windows/PauseWindow");
        LoadSingleWidget(WIDGET_SHOP_WINDOW, "Windows/ShopWindow");
        LoadSingleWidget(WIDGET_LAST_LEVEL_WINDOW, "Windows/LastLevelWindow");
        LoadSingleWidget(WIDGET_BEGGAR_WINDOW, "Windows/BeggarWindow");
        LoadSingleWidget(WIDGET_END_LEVEL_WINDOW, "Windows/EndLevelWindow");
    }

    /// <summary>
    /// An unregistered name only plays the tap sound and changes nothing else.
    /// </summary>
    public void ShowWindow(string name)
    {
        AudioManager.Instance.PlaySound("Tap");

        if (windowsStack == null)
        {
            windowsStack = new Stack<UIWindow>();
        }

        if (widgets.ContainsKey(name))
        {
            // The window below is hidden but stays on the stack, so CloseWindow can show it again.
            if (windowsStack.Count > 0)
            {
                UIWindow window = windowsStack.Peek();
                if (window != null)
                {
                    window.Hide(); 
                }
            }

            // The dim overlay fades in only when no window is open (it may still be fading out),
            // so stacked windows share one fade to 0.7 alpha.
            if (!windowsBlackHover.gameObject.activeSelf || windowsStack.Count == 0)
            {
                windowsBlackHover.DOKill();
                windowsBlackHover.gameObject.SetActive(true);
                windowsBlackHover.DOFade(0.7f, 0.5f);
            }

            // The registered widget must be a UIWindow, or this cast throws.
            UIWindow widget = (UIWindow) widgets[name];
            windowsStack.Push(widget);
            widget.Show();

            // This exact type check does not match subclasses of UIPauseWindow.
            if (widget.GetType() == typeof(UIPauseWindow))
            {
                ((UIPauseWindow) widget).UpdateMuteIconState();
            }
        }
    }

    public void CloseWindow()
    {
        AudioManager.Instance.PlaySound("Tap");

        if (windowsStack.Count > 0)
        {
            UIWindow widget = windowsStack.Pop();
            widget.Hide();
            if (windowsStack.Count > 0)
            {
                UIWindow prevWidget = windowsStack.Peek();
                prevWidget.Show();
            }
            else
            {
                // The overlay is deactivated only after the fade ends. If ShowWindow runs first,
                // its DOKill stops this fade before that happens.
                windowsBlackHover.DOFade(0.0f, 0.5f).OnComplete(() =>
                {
                    windowsBlackHover.gameObject.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// Returns null when no window is open.
    /// </summary>
    public UIWindow GetCurrentWindow()
    {
        if (windowsStack.Count > 0)
        {
            return windowsStack.Peek();
        }

        return null;
    }

    public void SwitchPage(Page targetPageType)
    {
        if (!uiLocked)
        {
            uiLocked = true;

            // The completion callback reads previousPage only when the fade ends. By then the line
            // below has set it to the page being faded out, so that page is the one deactivated.
            currentPage.GetComponent<CanvasGroup>().DOFade(0.0f, 0.5f).OnComplete(() =>
            {
                OnPageHidden(previousPage.gameObject);
            });

            previousPage = currentPage;

            // Both buttons are enabled by default, and the MAIN case turns them off again.
            backButton.interactable = true;
            muteButtonMenu.interactable = true;
            muteButtonMainMenu.GetComponent<UIMuteButton>().UpdateMuteIconState();
            muteButtonMenu.GetComponent<UIMuteButton>().UpdateMuteIconState();

            switch (targetPageType)
            {
                case Page.MAIN:
                    backButton.interactable = false;
                    muteButtonMenu.interactable = false;
                    currentPage = GetPageByType(Page.MAIN);
                    // The buttons become non-interactive at once but fade out only if they are
                    // currently shown.
                    if (backButton.gameObject.activeSelf)
                    {
                        backButton.GetComponent<CanvasGroup>().DOFade(0.0f, 0.5f).OnComplete(() =>
                        {
                            backButton.gameObject.SetActive(false);
                        });

                        muteButtonMenu.GetComponent<CanvasGroup>().DOFade(0.0f, 0.5f).OnComplete(() =>
                        {
                            muteButtonMenu.gameObject.SetActive(false);
                        });
                    }
                    break;
                case Page.LEVELS:
                    currentPage = GetPageByType(Page.LEVELS);
                    // The buttons fade in only if they were hidden, so moving between non-main
                    // pages does not replay the fade.
                    if (!backButton.gameObject.activeSelf)
                    {
                        backButton.gameObject.SetActive(true);
                        backButton.GetComponent<CanvasGroup>().DOFade(1.0f, 0.5f);

                        muteButtonMenu.gameObject.SetActive(true);
                        muteButtonMenu.GetComponent<CanvasGroup>().DOFade(1.0f, 0.5f);
                    }
                    break;
            }

            currentPage.gameObject.SetActive(true);
            // The lock is released only here, so a second switch cannot start while this fade-in
            // is still running.
            currentPage.GetComponent<CanvasGroup>().DOFade(1.0f, 0.5f).OnComplete(() =>
            {
                uiLocked = false;
            });
        }
    }

    private void OnPageHidden(GameObject pageGameObject)
    {
        pageGameObject.SetActive(false);
    }

    /// <summary>
    /// Linear search that returns the first page whose type matches, or null if none does.
    /// </summary>
    private UIPage GetPageByType(Page pageType)
    {
        for (var i = 0; i < pages.Length; i++)
        {
            if (pages[i].page.Equals(pageType))
            {
                return pages[i];
            }
        }

        return null;
    }

    /// <summary>
    /// This follows the current page's own previousPage link, not the manager's previousPage field.
    /// The tap sound plays only when a target exists.
    /// </summary>
    public void SwitchBack()
    {
        if (currentPage.previousPage != null)
        {
            AudioManager.Instance.PlaySound("Tap");
            SwitchPage(currentPage.previousPage.page);
        }
    }

    /// <summary>
    /// Unlike SwitchToLevelsPage, this plays no tap sound.
    /// </summary>
    public void SwitchToMainPage()
    {
        SwitchPage(Page.MAIN);
    }

    public void SwitchToLevelsPage()
    {
        AudioManager.Instance.PlaySound("Tap");
        SwitchPage(Page.LEVELS);
    }

    /// <summary>
    /// Only the menu is hidden; uiBackground stays as it is, while ShowMenu turns both on and
    /// refreshes both mute icons.
    /// </summary>
    public void HideMenu()
    {
        uiMenu.SetActive(false);
    }

    public void ShowMenu()
    {
        uiMenu.SetActive(true);
        uiBackground.SetActive(true);
        muteButtonMenu.GetComponent<UIMuteButton>().UpdateMuteIconState();
        muteButtonMainMenu.GetComponent<UIMuteButton>().UpdateMuteIconState();
    }

    public void HideInventory()
    {
        uiInventory.SetActive(false);
    }

    public void ShowInventory()
    {
        uiInventory.SetActive(true);
    }
}
