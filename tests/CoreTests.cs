/*
 * Tests the core game flow: picking up, selecting, using and combining inventory items, the
 * keypad, level completion and the next-level window, room shake, mute and the hint star and hand.
 * All tests but one build a room with Room.Begin, wire its objects and call Play. They then drive
 * the game through taps, Host.Frame and Host.Wait and read the result from the
 * InventoryController, UIManager, PreferencesManager and GameManager singletons. The completion
 * test instead loads the main scene with registered level prefabs and goes through
 * GameManager.LoadLevel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void ItemIsPickedUpSelectedAndUsed()
    {
        var room = Room.Begin(8);
        var key = room.On<Entity>("Key");
        int picked = 0, selected = 0, used = 0;
        key.onPickup += () => picked++;
        key.onSelect += () => selected++;
        key.onUse += () => used++;
        room.Play();

        // The first tap puts the key into cell 0 and reparents it under that cell. The second tap
        // is checked to neither count a second pickup nor select the item.
        key.Tap();
        InventoryCell cell = InventoryController.Instance.cells[0];
        Assert.Equal(key, cell.GetEntity());
        Assert.Equal(cell.transform, key.transform.parent);
        key.Tap();
        Assert.Equal(1, picked);
        Assert.Null(InventoryController.Instance.GetSelectedCell());

        // Select toggles the key's cell: select, clear, select. That gives 2 onSelect calls from 3
        // Select calls, so clearing the selection does not raise onSelect.
        key.Select();
        Assert.Equal(cell, InventoryController.Instance.GetSelectedCell());
        key.Select();
        Assert.Null(InventoryController.Instance.GetSelectedCell());
        key.Select();
        Assert.Equal(2, selected);

        // Using the selected key clears the selection, empties its cell and raises onUse once. The
        // key is checked to be gone only after a Host.Frame, as with a Unity-style destroy.
        key.Use();
        Assert.Null(InventoryController.Instance.GetSelectedCell());
        Assert.Null(cell.GetEntity());
        Assert.Equal(1, used);
        Host.Frame();
        Assert.True(key == null);
    }

    [Fact]
    public void EmptyCellIsNotSelectedAndFullInventoryTakesNoMore()
    {
        var room = Room.Begin(8);
        // One item more than there are cells. After every item is tapped no cell is free, and the
        // last item keeps no cell and stays parented to the room.
        var items = new Entity[InventoryController.Instance.cells.Length + 1];
        for (int i = 0; i < items.Length; i++) items[i] = room.On<Entity>("Item" + i);
        room.Play();

        // A tap on an empty cell must leave nothing selected.
        Host.Tap(InventoryController.Instance.cells[0].gameObject);
        Assert.Null(InventoryController.Instance.GetSelectedCell());
        foreach (Entity item in items) item.Tap();
        Assert.Null(InventoryController.Instance.GetFreeCell());
        Assert.Null(items[items.Length - 1].GetCell());
        Assert.Equal(room.transform, items[items.Length - 1].transform.parent);
    }

    [Fact]
    public void TwoItemsCombineIntoAThird()
    {
        var room = Room.Begin(11);
        var torch = room.On<Entity>("Torch");
        var battery = room.On<Entity>("Battery");
        var other = room.On<Entity>("Other");
        var pocketTorch = room.On<Entity>("PocketTorch");
        pocketTorch.gameObject.SetActive(false);
        // The recipe is set on the torch only: torch with battery gives the pocket torch. The
        // pocket torch starts inactive and is checked to become active, land in a cell and raise
        // onPickup.
        torch.combineWith = battery;
        torch.combineResult = pocketTorch;
        bool made = false;
        pocketTorch.onPickup += () => made = true;
        room.Play();
        torch.Tap();
        battery.Tap();
        other.Tap();

        // "other" has no recipe, so with it selected a tap on the torch's cell moves the selection
        // to the torch instead of combining.
        other.Select();
        Host.Tap(torch.GetCell().gameObject);
        Assert.Equal(torch.GetCell(), InventoryController.Instance.GetSelectedCell());

        // With the torch selected, a tap on the battery's cell combines them. After a frame both
        // inputs are gone and nothing is selected.
        Host.Tap(battery.GetCell().gameObject);
        Host.Frame();
        Assert.True(torch == null && battery == null);
        Assert.True(made);
        Assert.True(pocketTorch.gameObject.activeSelf);
        Assert.NotNull(pocketTorch.GetCell());
        Assert.Null(InventoryController.Instance.GetSelectedCell());
    }

    [Fact]
    public void KeypadRejectsAWrongCodeThenTakesTheRightOne()
    {
        var room = Room.Begin(18);
        var pad = room.On<Keyboard>("Pad");
        pad.controller = room;
        pad.password = "42";
        // Each digit key is a child named by its digit and placed at x equal to that digit. Tap
        // takes a position: 4 then 2.3 completes the room with password "42", so x = 2.3 is taken
        // as the key at x = 2.
        for (int i = 0; i < 10; i++) pad.Add<Transform>(i.ToString()).localPosition = new Vector3(i, 0, 0);
        room.Play();

        // Entering 4 then 1 gives "41", so the logged lines must include the error sound and level
        // 18 must stay uncompleted.
        var heard = Room.Logged(() => { pad.Tap(4, 0.2f); pad.Tap(1, 0); });
        Assert.Contains("sound: Error", heard);
        Assert.False(PreferencesManager.Instance.IsLevelCompleted(18));
        pad.Tap(4, 0);
        pad.Tap(2.3f, 0);
        room.AssertCompleted();
    }

    [Fact]
    public void RoomCompletedTwiceCountsOnceAndOpensTheNextLevel()
    {
        // Saved preferences are cleared first, so level 8 counts as completed only because of this
        // test.
        PlayerPrefs.DeleteAll();
        // Registers prefabs Level008 and Level009 under "Levels/", each with a matching
        // levelNumber, so LoadLevel(8) and the next-level button can find them.
        MainScene.Load(() =>
        {
            foreach (int level in new[] { 8, 9 })
            {
                var prefab = new GameObject("Level00" + level);
                Host.AddResource("Levels/" + prefab.name, prefab);
                prefab.AddComponent<LocationController>().levelNumber = level;
            }
        });
        GameManager.Instance.LoadLevel(8);
        LocationController room = GameManager.Instance.currentLocationController;
        // Two CompleteLevel calls must open one end-level window: after a single CloseWindow no
        // window is left.
        room.CompleteLevel();
        room.CompleteLevel();
        Assert.Equal(UIManager.WIDGET_END_LEVEL_WINDOW, UIManager.Instance.GetCurrentWindow().name);
        UIManager.Instance.CloseWindow();
        Assert.Null(UIManager.Instance.GetCurrentWindow());

        UIManager.Instance.ShowWindow(UIManager.WIDGET_END_LEVEL_WINDOW);
        // NextButton in the reshown window loads level 9 within a frame and destroys the level 8
        // room.
        Host.Tap(UIManager.Instance.GetCurrentWindow().transform.Find("NextButton").gameObject);
        Host.Frame();
        Assert.Equal(9, GameManager.Instance.currentLocationController.levelNumber);
        Assert.True(room == null);
        Assert.True(PreferencesManager.Instance.IsLevelCompleted(8));
    }

    [Fact]
    public void LastRoomShowsTheLastLevelWindow()
    {
        // Level 100 is expected to get the last-level window instead of the end-level one.
        var room = Room.Begin(100);
        room.Play();
        room.CompleteLevel();
        Assert.Equal(UIManager.WIDGET_LAST_LEVEL_WINDOW, UIManager.Instance.GetCurrentWindow().name);
    }

    [Fact]
    public void RoomShakesAndReturns()
    {
        var room = Room.Begin(22);
        room.transform.localPosition = new Vector3(1, 2, 0);
        room.Play();
        // A shake started through the current controller moves the room off (1,2,0). A second
        // shake starts 0.2 s later, while the first still runs, and the room is back at its start
        // 0.6 s after that.
        GameManager.Instance.currentLocationController.Shake(0.5f, 0.1f);
        Host.Frame();
        Assert.NotEqual(new Vector3(1, 2, 0), room.transform.localPosition);
        Host.Wait(0.2f);
        room.Shake(0.5f, 0.1f);
        Host.Wait(0.6f);
        Assert.Equal(new Vector3(1, 2, 0), room.transform.localPosition);
    }

    [Fact]
    public void MutedGameIsSilent()
    {
        Room.Begin(8).Play();
        // By name the sound is logged as "sound: Unlock". Once muted, neither the name call nor
        // the clip call logs anything.
        Assert.Contains("sound: Unlock", Room.Logged(() => AudioManager.Instance.PlaySound("Unlock")));
        PreferencesManager.Instance.SetMute(true);
        Assert.Empty(Room.Logged(() =>
        {
            AudioManager.Instance.PlaySound("Unlock");
            AudioManager.Instance.PlaySound(AudioManager.Instance.sounds[0]);
        }));
    }

    [Fact]
    public void HintStarAndHandShowUntilDone()
    {
        var room = Room.Begin(47);
        // The "done" star is made transparent and completed before Play, and is hidden 0.5 s after
        // StartShow. The "shown" star is completed twice while showing and is hidden within 0.4 s.
        var done = room.Star();
        var shown = room.Star();
        done.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        done.Complete();
        room.Play();
        done.StartShow();
        shown.StartShow();
        Host.Wait(0.5f);
        Assert.False(done.gameObject.activeSelf);
        shown.StartShow();
        shown.Complete();
        shown.Complete();
        Host.Wait(0.4f);
        Assert.False(shown.gameObject.activeSelf);

        // A second Shake of the tutorial hand, 0.1 s after the first, raises its z rotation
        // further within one frame. Reset then hides the hand.
        Transform hand = TutorialController.Instance.hand.transform;
        TutorialController.Instance.Shake();
        Host.Wait(0.1f);
        float angle = hand.eulerAngles.z;
        TutorialController.Instance.Shake();
        Host.Frame();
        Assert.True(hand.eulerAngles.z > angle);
        TutorialController.Instance.Reset();
        Assert.False(hand.gameObject.activeSelf);
    }
}
