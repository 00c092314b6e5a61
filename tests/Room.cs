using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a room in the loaded main scene: objects made under an inactive root, then activated.
/// </summary>
public static class Room
{
    /// <summary>Loads the main scene with no progress stored and begins the room of that level
    /// under an inactive root, as the room being played.</summary>
    public static LocationController Begin(int level)
    {
        PlayerPrefs.DeleteAll();
        MainScene.Load();
        var root = new GameObject("Level" + level);
        root.SetActive(false);
        var controller = root.AddComponent<LocationController>();
        controller.levelNumber = level;
        GameManager.Instance.currentLocationController = controller;
        UIManager.Instance.HideMenu();
        UIManager.Instance.ShowInventory();
        return controller;
    }

    /// <summary>A child object with a component of that type, and the other types given.</summary>
    public static T Add<T>(this Component parent, string name = null, params Type[] more) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.transform.SetParent(parent.transform, false);
        foreach (Type type in more) go.AddComponent(type);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>A child with a sprite of that alpha and an enabled collider.</summary>
    public static SpriteRenderer Sprite(this Component parent, string name = null, float alpha = 1, float x = 0, float y = 0)
    {
        var sprite = parent.Add<SpriteRenderer>(name, typeof(BoxCollider2D));
        sprite.color = new Color(1, 1, 1, alpha);
        sprite.transform.localPosition = new Vector3(x, y, 0);
        return sprite;
    }

    /// <summary>A child sprite whose collider is off at start.</summary>
    public static SpriteRenderer Off(this Component parent, string name, float alpha = 0, float x = 0, float y = 0)
    {
        var sprite = parent.Sprite(name, alpha, x, y);
        sprite.GetComponent<Collider2D>().enabled = false;
        return sprite;
    }

    /// <summary>An item whose collider is off at start.</summary>
    public static Entity Item(this Component parent, string name, float alpha = 0, float x = 0, float y = 0) =>
        parent.Off(name, alpha, x, y).gameObject.AddComponent<Entity>();

    /// <summary>A sprite with a collider and a component of that type.</summary>
    public static T On<T>(this Component parent, string name = null, float alpha = 1, float x = 0, float y = 0) where T : Component =>
        parent.Sprite(name, alpha, x, y).gameObject.AddComponent<T>();

    public static TutorialStar Star(this Component parent) => parent.Add<TutorialStar>("Star");

    public static TutorialStar[] Stars(this Component parent, int count)
    {
        var stars = new TutorialStar[count];
        for (int i = 0; i < count; i++) stars[i] = parent.Star();
        return stars;
    }

    /// <summary>Turns the phone slowly, over two seconds, from lying flat to standing upright: a
    /// tilt, not a shake.</summary>
    public static void TiltSlowly()
    {
        for (int i = 1; i <= 120; i++) { Input.acceleration = new Vector3(0, -Mathf.Sin(i / 76.4f), -Mathf.Cos(i / 76.4f)); Host.Frame(); }
    }

    /// <summary>The lines logged while the action runs, sounds heard among them.</summary>
    public static System.Collections.Generic.List<string> Logged(Action action)
    {
        var lines = new System.Collections.Generic.List<string>();
        Application.LogCallback onLog = (text, stack, type) => lines.Add(text);
        Application.logMessageReceived += onLog;
        try { action(); } finally { Application.logMessageReceived -= onLog; }
        return lines;
    }

    /// <summary>Activates the room and runs its first frame.</summary>
    public static void Play(this LocationController room)
    {
        room.gameObject.SetActive(true);
        Host.Frame();
    }

    /// <summary>Makes the built room its level's prefab "Levels/LevelNNN" and plays it as a player
    /// reaches it: GameManager.LoadLevel puts a copy of it in place; then a frame runs.</summary>
    public static LocationController Load(this LocationController prefab)
    {
        GameManager.Instance.currentLocationController = null;
        Host.AddResource("Levels/Level" + prefab.levelNumber.ToString("000"), prefab.gameObject);
        prefab.gameObject.SetActive(true);
        GameManager.Instance.LoadLevel(prefab.levelNumber);
        Host.Frame();
        return GameManager.Instance.currentLocationController;
    }

    /// <summary>The copy, in the room being played, of this part of the room's prefab.</summary>
    public static T Live<T>(this T part) where T : Component
    {
        var path = new System.Collections.Generic.Stack<int>();
        for (Transform t = part.transform; t.GetComponent<LocationController>() == null; t = t.parent)
        {
            int i = 0;
            while (t.parent.GetChild(i) != t) i++;
            path.Push(i);
        }
        Transform copy = GameManager.Instance.currentLocationController.transform;
        foreach (int i in path) copy = copy.GetChild(i);
        return copy.GetComponent<T>();
    }

    public static bool Tap(this Component target, float? x = null, float? y = null) =>
        Host.Tap(target.gameObject, x.HasValue ? new Vector3(x.Value, y ?? 0, 0) : (Vector3?)null);

    /// <summary>Gives the keypad a key for each symbol: a child of that name, one unit right of the
    /// one before.</summary>
    public static void Keys(this Keyboard keypad, string keys)
    {
        for (int i = 0; i < keys.Length; i++) keypad.Add<Transform>(keys[i].ToString()).localPosition = new Vector3(i, 0, 0);
    }

    /// <summary>Types the code on the keypad: a tap at each key, the keypad's child of that name.</summary>
    public static void Type(this Keyboard keypad, string code)
    {
        foreach (char key in code) Host.Tap(keypad.gameObject, keypad.transform.Find(key.ToString()).position);
    }

    /// <summary>Taps the item's inventory cell: selects it.</summary>
    public static void Select(this Entity item) => Host.Tap(item.GetCell().gameObject);

    /// <summary>The level is recorded as completed and the end-level window is shown.</summary>
    public static void AssertCompleted(this LocationController room)
    {
        Assert.True(PreferencesManager.Instance.IsLevelCompleted(room.levelNumber));
        Assert.Equal(UIManager.WIDGET_END_LEVEL_WINDOW, UIManager.Instance.GetCurrentWindow()?.name);
    }
}
