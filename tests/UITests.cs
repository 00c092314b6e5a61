/*
 * Checks the menu UI on a freshly loaded main scene: page switching and the back button, the
 * window stack over the dim, language choice between the stored setting and the system language,
 * mute icons, the coin balance and the walkthrough plugin's log output. Each test clears stored
 * preferences before loading, so none depends on another's saved state.
 */
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UITests
{
    /// <summary>
    /// Clearing PlayerPrefs first means every load starts with nothing stored.
    /// </summary>
    static void Load()
    {
        PlayerPrefs.DeleteAll();
        MainScene.Load();
    }

    [Fact]
    public void PagesSwitchAndBackReturns()
    {
        Load();
        UIManager ui = UIManager.Instance;
        Host.Tap(GameObject.Find("PlayButton"));
        // Called straight after the Play tap, before any wait, SwitchBack is expected to leave the
        // page at LEVELS.
        ui.SwitchBack();
        Assert.Equal(UIManager.Page.LEVELS, ui.currentPage.page);
        Host.Wait(0.5f);
        Assert.True(ui.backButton.gameObject.activeSelf && ui.muteButtonMenu.gameObject.activeSelf);
        Assert.False(ui.pages[0].gameObject.activeSelf);

        Assert.True(Host.Tap(ui.backButton.gameObject));
        Host.Wait(0.5f);
        Assert.Equal(UIManager.Page.MAIN, ui.currentPage.page);
        Assert.False(ui.backButton.gameObject.activeSelf || ui.muteButtonMenu.gameObject.activeSelf);
        Assert.False(ui.pages[1].gameObject.activeSelf);
    }

    [Fact]
    public void WindowsStackOverTheDim()
    {
        Load();
        UIManager ui = UIManager.Instance;
        // An unknown window name is expected to show nothing.
        ui.ShowWindow("NoSuchWindow");
        Assert.Null(ui.GetCurrentWindow());
        foreach (string name in new[] { UIManager.WIDGET_HELP_WINDOW, UIManager.WIDGET_PAUSE_WINDOW, UIManager.WIDGET_SHOP_WINDOW,
            UIManager.WIDGET_LAST_LEVEL_WINDOW, UIManager.WIDGET_BEGGAR_WINDOW, UIManager.WIDGET_END_LEVEL_WINDOW })
        {
            ui.ShowWindow(name);
            Assert.Equal(name, ui.GetCurrentWindow().name);
            Host.Wait(0.5f);
        }
        // Six windows shown and four closed leave help and pause, with pause on top.
        for (int i = 0; i < 4; i++)
        {
            ui.CloseWindow();
            Host.Wait(0.5f);
        }

        UIWindow help = ui.widgetsParent.Find(UIManager.WIDGET_HELP_WINDOW).GetComponent<UIWindow>();
        UIWindow pause = ui.GetCurrentWindow();
        Assert.Equal(0.7f, ui.windowsBlackHover.color.a);
        Assert.True(pause.visible && pause.gameObject.activeSelf);
        Assert.False(help.gameObject.activeSelf);

        // Closing pause through its own close button makes help visible again.
        Host.Tap(pause.transform.Find("CloseButton").gameObject);
        Host.Wait(0.5f);
        Assert.True(help.visible && !pause.gameObject.activeSelf);
        help.Close();
        Host.Wait(0.5f);
        Assert.Null(ui.GetCurrentWindow());
        Assert.False(help.gameObject.activeSelf || ui.windowsBlackHover.gameObject.activeSelf);

        // Shown again while its fade-out still runs, a window and the dim stay.
        ui.ShowWindow(UIManager.WIDGET_HELP_WINDOW); Host.Wait(0.5f);
        ui.ShowWindow(UIManager.WIDGET_PAUSE_WINDOW); Host.Wait(0.2f);
        ui.CloseWindow(); Host.Wait(0.5f);
        Assert.True(help.visible && help.gameObject.activeSelf);
        // Help gets only 0.2 s to fade out before it is shown again, less than the 0.5 s waits
        // used elsewhere for a finished fade.
        ui.CloseWindow(); Host.Wait(0.2f);
        ui.ShowWindow(UIManager.WIDGET_HELP_WINDOW); Host.Wait(0.5f);
        Assert.True(help.gameObject.activeSelf && ui.windowsBlackHover.gameObject.activeSelf);
        Assert.Equal(0.7f, ui.windowsBlackHover.color.a);
    }

    [Fact]
    public void LanguageFollowsTheStoreThenTheSystem()
    {
        SystemLanguage system = Application.systemLanguage;
        try
        {
            // With Belarusian as the system language, Russian loads, and the icon shows the
            // language that a tap switches to.
            Application.systemLanguage = SystemLanguage.Belarusian;
            Load();
            Assert.Equal("ru-RU", LanguageManager.Instance.CurrentlyLoadedCulture);
            Assert.Equal(UIManager.Instance.langIconEN, UIManager.Instance.langIcon.sprite);

            Host.Tap(GameObject.Find("LanguageButton"));
            Assert.Equal("en-US", LanguageManager.Instance.CurrentlyLoadedCulture);
            Assert.Equal(UIManager.Instance.langIconRU, UIManager.Instance.langIcon.sprite);
            // A reload without clearing preferences keeps the stored English choice.
            MainScene.Load();
            Assert.Equal(PreferencesManager.LANGUAGE_EN, PreferencesManager.Instance.GetLang());

            Application.systemLanguage = SystemLanguage.English;
            // Load clears the preferences, so the Russian set here is not kept and the English
            // system language decides.
            LanguageManager.Instance.ChangeLanguage("ru-RU");
            Load();
            Assert.Equal("en-US", LanguageManager.Instance.CurrentlyLoadedCulture);
        }
        finally
        {
            // Puts the system language back, since later tests share it.
            Application.systemLanguage = system;
        }
    }

    [Fact]
    public void MuteButtonsFollowTheMuteState()
    {
        Load();
        UIManager ui = UIManager.Instance;
        var heard = new List<string>();
        // Every log line counts: sounds appear among logged lines, so an empty list after muting
        // means none played.
        Application.LogCallback onLog = (text, stack, type) => heard.Add(text);
        Application.logMessageReceived += onLog;
        Host.Tap(ui.muteButtonMainMenu.gameObject);
        Host.Tap(GameObject.Find("PlayButton"));
        Application.logMessageReceived -= onLog;
        Assert.Empty(heard);
        UIMuteButton menuButton = ui.muteButtonMenu.GetComponent<UIMuteButton>();
        Assert.Equal(menuButton.iconSoundOff, ui.muteButtonMenu.GetComponent<Image>().sprite);

        ui.ShowWindow(UIManager.WIDGET_PAUSE_WINDOW);
        var pause = (UIPauseWindow)ui.GetCurrentWindow();
        Assert.Equal(pause.muteButton.iconSoundOff, pause.muteButton.GetComponent<Image>().sprite);
        // The pause window's button unmutes and swaps its own icon to sound-on.
        Host.Tap(pause.muteButton.gameObject);
        Assert.False(PreferencesManager.Instance.IsMute());
        Assert.Equal(pause.muteButton.iconSoundOn, pause.muteButton.GetComponent<Image>().sprite);
    }

    [Fact]
    public void BalanceShowsAndSpendsTheStoredCoins()
    {
        PlayerPrefs.DeleteAll();
        // 30 is stored under "Balance" before the load; spending 12 leaves 18 both in the label
        // and in storage.
        PlayerPrefs.SetInt("Balance", 30);
        MainScene.Load();
        Assert.Equal("30", UIBalance.Instance.coinsLabel.text);
        UIBalance.Instance.MinusBalance(12);
        Assert.Equal("18", UIBalance.Instance.coinsLabel.text);
        Assert.Equal(18, PreferencesManager.Instance.GetBalance());
    }

    [Fact]
    public void VideoWalkthroughReachesTheDevicePlugin()
    {
        Load();
        var log = new List<(string, LogType)>();
        Application.LogCallback onLog = (text, stack, type) => log.Add((text, type));
        Application.logMessageReceived += onLog;
        VideoWalkthroughPlugin.Show("https://example.org/level8");
        // After Host.Clear the same call is expected to log one error in place of the walkthrough
        // line, and nothing more.
        Host.Clear();
        VideoWalkthroughPlugin.Show("https://example.org/level9");
        Application.logMessageReceived -= onLog;
        Assert.Equal(("walkthrough: https://example.org/level8", LogType.Log), log[0]);
        Assert.Equal(LogType.Error, log[1].Item2);
        Assert.Equal(2, log.Count);
    }
}
