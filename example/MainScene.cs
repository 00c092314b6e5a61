/*
 * Builds the game's main scene in code, without a scene file. It creates the managers, menu pages
 * and buttons, window prefabs, inventory cells, balance label and hint hand, all under one root
 * that is kept inactive while their fields are wired. It then registers the Java classes and lets
 * the caller add level resources. Only after that does it activate the root and run a frame.
 * Buttons call UIManager.Instance or GameManager.Instance inside lambdas, so those singletons are
 * looked up at click time, not while the scene is being built.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's main scene, as Unity would load it: the managers, the menu with its pages and
/// buttons, the windows, the inventory and the hint hand, wired with the game's own classes. Art
/// is a blank placeholder.
/// </summary>
public static class MainScene
{
    /// <summary>The sounds the game plays, a blank clip each.</summary>
    static readonly string[] Sounds =
    {
        "Accept", "AxeHit", "Beep", "Blood", "Blow", "Bolt", "BreakMetal", "Cat", "ColtShoot", "CottonRip", "CreakMetal",
        "DragPaper", "DragWood", "DragWoodLooped", "Electricity", "Error", "Frog", "Glass", "HitWood", "Hmm", "Iron",
        "Leaves", "Magic", "NogMetal", "OpeningShutters", "Petard", "Projector", "PutCarddButton", "RemoveCardButton",
        "ScissorsCut", "Spell", "Steam", "Tap", "Unlock", "Water", "Water2",
    };

    /// <summary>An empty scene, then the main scene under an inactive root; addResources adds
    /// the level prefabs before it starts. Runs its first frame.</summary>
    public static void Load(Action addResources = null)
    {
        Host.Clear();
        var root = new GameObject("MainScene");
        root.SetActive(false);

        Make<PreferencesManager>("PreferencesManager", root);
        // Each clip is named after its entry in Sounds, which is the name
        // AudioManager.PlaySound(string) looks up: 22050 samples, mono, at 44100 Hz, which is half
        // a second of silence. AudioManager's RequireComponent makes AddComponent add the
        // AudioSource it plays through.
        Make<AudioManager>("AudioManager", root).sounds = Sounds.Select(s => AudioClip.Create(s, 22050, 1, 44100, false)).ToArray();
        Make<GameManager>("GameManager", root);

        var ui = Make<UIManager>("UI", root);
        ui.uiBackground = Make<Image>("Background", root).gameObject;
        ui.uiMenu = new GameObject("Menu");
        ui.uiMenu.transform.SetParent(root.transform, false);
        var mainPage = Make<UIPage>("MainPage", ui.uiMenu);
        var levelsPage = Make<UIPage>("LevelsPage", ui.uiMenu);
        levelsPage.page = UIManager.Page.LEVELS;
        levelsPage.previousPage = mainPage;
        // The levels page starts transparent and inactive, so the main page set as currentPage
        // below is the one on screen.
        levelsPage.GetComponent<CanvasGroup>().alpha = 0;
        levelsPage.gameObject.SetActive(false);
        ui.pages = new[] { mainPage, levelsPage };
        ui.currentPage = mainPage;
        // Because the levels controller sits under the inactive levels page, its OnEnable refresh
        // of the buttons runs each time that page is switched on.
        ui.levelsController = Make<UILevelsController>("Levels", levelsPage.gameObject);
        ui.levelsController.levelButtonPrefab = Button("LevelButton", null, null).gameObject;
        Make<Text>("Label", ui.levelsController.levelButtonPrefab);
        Host.AddResource("LevelButton", ui.levelsController.levelButtonPrefab);

        Button("PlayButton", mainPage.gameObject, () => UIManager.Instance.SwitchToLevelsPage());
        var lang = Button("LanguageButton", mainPage.gameObject, () => UIManager.Instance.ChangeLanguage());
        // The language button's own Image is the icon that gets swapped between the EN and RU
        // sprites.
        ui.langIcon = lang.GetComponent<Image>();
        ui.langIconEN = Blank("LanguageEN");
        ui.langIconRU = Blank("LanguageRU");
        ui.muteButtonMainMenu = MuteButton("MuteButtonMainMenu", mainPage.gameObject);
        // The back and menu mute buttons hang on Menu, not on a page, so one instance serves every
        // page.
        ui.backButton = Button("BackButton", ui.uiMenu, () => UIManager.Instance.SwitchBack());
        ui.muteButtonMenu = MuteButton("MuteButtonMenu", ui.uiMenu);
        foreach (Button button in new[] { ui.backButton, ui.muteButtonMenu })
        {
            // Button does not require a CanvasGroup, so one is added here to give these buttons an
            // alpha that starts at zero.
            button.gameObject.AddComponent<CanvasGroup>().alpha = 0;
            button.interactable = false;
            button.gameObject.SetActive(false);
        }

        var inventory = Make<InventoryController>("InventoryController", root);
        ui.uiInventory = Make<Image>("Inventory", inventory.gameObject).gameObject;
        // Six cells in a row: x runs from -2.5 for i = 0 to 2.5 for i = 5, in steps of one, at y =
        // -4. Picked-up entities are parented at local zero to a cell, so they take on its 0.01
        // scale.
        inventory.cells = Enumerable.Range(0, 6).Select(i =>
        {
            var cell = Make<InventoryCell>("Cell" + i, ui.uiInventory);
            // InventoryCell tints its Image gray on select and white on deselect, so every cell
            // needs this Image.
            cell.gameObject.AddComponent<Image>();
            cell.transform.localPosition = new Vector3(-2.5f + i, -4, 0);
            cell.transform.localScale = Vector3.one * 0.01f;
            return cell;
        }).ToArray();
        // The inventory stays hidden until GameManager.LoadLevel shows it.
        ui.uiInventory.SetActive(false);

        var balance = Make<UIBalance>("Balance", root);
        balance.coinsLabel = Make<Text>("Coins", balance.gameObject);

        ui.widgetsParent = new GameObject("Windows").transform;
        ui.widgetsParent.SetParent(root.transform, false);
        ui.windowsBlackHover = Make<Image>("BlackHover", root);
        // The black hover starts fully transparent and inactive.
        ui.windowsBlackHover.color = new Color(0, 0, 0, 0);
        ui.windowsBlackHover.gameObject.SetActive(false);
        Window<UIWindow>(UIManager.WIDGET_HELP_WINDOW);
        var pauseWindow = Window<UIPauseWindow>(UIManager.WIDGET_PAUSE_WINDOW);
        // MuteButton returns the Button, so GetComponent fetches the UIMuteButton that was added
        // to the same object.
        pauseWindow.muteButton = MuteButton("MuteButton", pauseWindow.gameObject).GetComponent<UIMuteButton>();
        Window<UIWindow>(UIManager.WIDGET_SHOP_WINDOW);
        Window<UIWindow>(UIManager.WIDGET_LAST_LEVEL_WINDOW);
        Window<UIWindow>(UIManager.WIDGET_BEGGAR_WINDOW);
        // The end-level window's Next button closes the window and loads the level numbered one
        // above the current room's.
        Button("NextButton", Window<UIWindow>(UIManager.WIDGET_END_LEVEL_WINDOW).gameObject, () => GameManager.Instance.LoadNextLevel());

        var tutorial = Make<TutorialController>("Tutorial", root);
        tutorial.hand = Make<SpriteRenderer>("Hand", tutorial.gameObject);
        // The hint hand stays hidden until a TutorialController gesture activates it.
        tutorial.hand.gameObject.SetActive(false);

        Host.AddJavaClass("com.unity3d.player.UnityPlayer", new UnityPlayerJava());
        Host.AddJavaClass("com.cysario.walkthrough.VideoWalkthroughPlugin", new VideoWalkthroughJava());
        // Resources added here exist before any Awake or Start, so UILevelsController finds the
        // level prefabs when it loads "Levels".
        addResources?.Invoke();
        root.SetActive(true);
        // One frame runs the Start methods, for example GameManager.Start refreshing the balance.
        Host.Frame();
    }

    /// <summary>A window prefab under Resources "Windows/name", with a close button.</summary>
    static T Window<T>(string name) where T : UIWindow
    {
        var window = new GameObject(name);
        // The registered resource is the GameObject itself, so the close button and the T
        // component added after this line are part of the prefab.
        Host.AddResource("Windows/" + name, window);
        Button("CloseButton", window, () => UIManager.Instance.CloseWindow());
        return window.AddComponent<T>();
    }

    static Button MuteButton(string name, GameObject parent)
    {
        // No click action is passed here because UIMuteButton.Awake adds SwitchMute itself. The
        // existing Button satisfies its RequireComponent.
        var button = Button(name, parent, null);
        var mute = button.gameObject.AddComponent<UIMuteButton>();
        mute.iconSoundOn = Blank("SoundOn");
        mute.iconSoundOff = Blank("SoundOff");
        return button;
    }

    static Button Button(string name, GameObject parent, Action onClick)
    {
        var button = Make<Button>(name, parent);
        // Every button gets an Image, because the language icon and UIMuteButton read
        // GetComponent<Image>. A null onClick adds no listener.
        button.gameObject.AddComponent<Image>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    static T Make<T>(string name, GameObject parent) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the new object at local zero relative to its parent, instead of
            // preserving a world position.
            go.transform.SetParent(parent.transform, false);
        }
        return go.AddComponent<T>();
    }

    /// <summary>Missing art: a sprite with no pixels.</summary>
    static Sprite Blank(string name) => new Sprite { name = name };
}
