using System;
using UnityEngine;

/// <summary>
/// The start: loads the main scene with level 8's room as a level prefab, opens the levels page,
/// taps level 8's button and plays the room to its end, printing the log.
/// </summary>
public static class Program
{
    public static int Main()
    {
        MainScene.Load(() => Host.AddResource("Levels/Level008", Level008()));

        Host.Tap(GameObject.Find("PlayButton"));
        Host.Wait(0.5f);
        Host.Tap(UIManager.Instance.levelsController.transform.GetChild(0).gameObject);
        Host.Frame();

        Transform room = GameManager.Instance.currentLocationController.transform;
        Host.Tap(room.Find("Head").gameObject);
        Host.Wait(0.6f);
        Host.Tap(room.Find("Key").gameObject);
        Host.Tap(InventoryController.Instance.cells[0].gameObject);
        Host.Tap(room.Find("Door").gameObject);
        Host.Wait(1f);

        bool completed = PreferencesManager.Instance.IsLevelCompleted(8);
        UIWindow window = UIManager.Instance.GetCurrentWindow();
        Debug.Log("level 8 completed: " + completed);
        Debug.Log("window: " + (window == null ? "none" : window.name));
        return completed && window != null ? 0 : 1;
    }

    /// <summary>Level 8's room: a tap on the head reveals the key, the key opens the door.</summary>
    static GameObject Level008()
    {
        var room = new GameObject("Level008");
        Host.AddResource("Levels/Level008", room);
        var controller = room.AddComponent<LocationController>();
        controller.levelNumber = 8;

        var key = Sprite("Key", room, 0);
        key.gameObject.AddComponent<BoxCollider2D>().enabled = false;
        key.gameObject.AddComponent<Entity>();
        var star = Sprite("Star", room, 0).gameObject.AddComponent<TutorialStar>();

        var head = Sprite("Head", room, 1).gameObject.AddComponent<Level008Head>();
        head.gameObject.AddComponent<BoxCollider2D>();
        head.key = key;
        head.head = Sprite("HeadOpen", room, 0);
        head.stars = new[] { star };

        var door = Sprite("Door", room, 1).gameObject.AddComponent<Level008Door>();
        door.gameObject.AddComponent<BoxCollider2D>();
        door.transform.position = new Vector3(3, 0, 0);
        door.keyEntity = key.GetComponent<Entity>();
        door.controller = controller;
        door.star = star;
        return room;
    }

    static SpriteRenderer Sprite(string name, GameObject parent, float alpha)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        var sprite = go.AddComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, alpha);
        return sprite;
    }
}
