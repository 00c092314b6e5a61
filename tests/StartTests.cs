/*
 * Checks the path from start into a level. Level prefabs 8 and 9 are registered while the main
 * scene loads, and no errors may be logged. The Play button then lists both with only the first
 * playable. Tapping it makes level 8 the current room, with the menu hidden and the inventory
 * shown, and completing it shows the end-level window and unlocks the second entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Registers an empty room named with three digits, for example "Level008", as the resource
    /// "Levels/Level008".
    /// </summary>
    static GameObject Prefab(int level)
    {
        var room = new GameObject("Level" + level.ToString("000"));
        Host.AddResource("Levels/" + room.name, room);
        var controller = room.AddComponent<LocationController>();
        controller.levelNumber = level;
        return room;
    }

    [Fact]
    public void MainSceneListsTheLevelsAndPlaysTheFirst()
    {
        var errors = new List<string>();
        Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
        Application.logMessageReceived += onLog;
        PlayerPrefs.DeleteAll();
        MainScene.Load(() => { Prefab(8); Prefab(9); });
        Application.logMessageReceived -= onLog;
        Assert.Empty(errors);

        Host.Tap(GameObject.Find("PlayButton"));
        Host.Wait(0.5f);
        Transform list = UIManager.Instance.levelsController.transform;
        Assert.Equal(2, list.childCount);
        Assert.Equal("8", list.GetChild(0).gameObject.GetComponentInChildren<Text>().text);
        Assert.True(list.GetChild(0).GetComponent<Button>().interactable);
        Assert.False(list.GetChild(1).GetComponent<Button>().interactable);

        Host.Tap(list.GetChild(0).gameObject);
        LocationController room = GameManager.Instance.currentLocationController;
        Assert.Equal(8, room.levelNumber);
        Assert.False(UIManager.Instance.uiMenu.activeSelf);
        Assert.True(UIManager.Instance.uiInventory.activeSelf);

        room.CompleteLevel();
        Assert.Equal(UIManager.WIDGET_END_LEVEL_WINDOW, UIManager.Instance.GetCurrentWindow().name);
        UIManager.Instance.ShowMenu();
        Assert.True(list.GetChild(1).GetComponent<Button>().interactable);
    }
}
