/*
 * Plays levels 80 to 91 through from start to finish under xUnit, using the same build, start and
 * replay pattern as the earlier level tests. Several levels use room.Stars(n) so that each step
 * gets its own star object. Three helpers support the tests: Sp builds a numbered batch of
 * sprites, Dir turns an angle in degrees into a unit vector for circular pointer paths and tick
 * positions, and Swipe turns a press and an offset release into a directional gesture. Most tests
 * check one refused or partial move before finishing the solution.
 */
using UnityEngine;
using Xunit;

public class Levels080_091Tests
{
    /// <summary>
    /// Creates n child sprites of p named S0 to S(n-1), each with 0 as the second Sprite argument.
    /// </summary>
    static SpriteRenderer[] Sp(Component p, int n)
    {
        var s = new SpriteRenderer[n];
        for (int i = 0; i < n; i++) s[i] = p.Sprite("S" + i, 0);
        return s;
    }

    /// <summary>
    /// Gives a unit vector for an angle in degrees, measured counterclockwise from +x, with z = 0.
    /// For example, Dir(90) is (0, 1, 0) and Dir(-90) is (0, -1, 0).
    /// </summary>
    static Vector3 Dir(float a) => new Vector3(Mathf.Cos(a * Mathf.Deg2Rad), Mathf.Sin(a * Mathf.Deg2Rad));

    [Fact]
    public void Level080()
    {
        var room = Room.Begin(80);
        var s = room.Stars(5);
        var hook = room.On<Entity>("Hook", 1, -2);
        var ch = room.On<Entity>("Chain", 0, -1);
        // The chain item's collider starts disabled; the floor component holds it as f.chain.
        ch.GetComponent<Collider2D>().enabled = false;
        var f = room.On<Level080ChainOnFloor>("Floor", 1, 1, -1);
        f.hookEntity = hook; f.chain = ch; f.chainEntity = ch.GetComponent<SpriteRenderer>(); f.starHookEntity = s[0]; f.starChain = s[1];
        var c = room.On<Level080Chain>("Pivot", 1, 0, 2);
        var w0 = c.Sprite("W", 0, 0, -1.5f);
        var sw = room.On<Level080Switcher>("Switch");
        sw.GetComponent<Collider2D>().enabled = false;
        sw.controller = room; sw.starSwitch = s[2];
        c.chainEntity = ch; c.chain = c.Sprite("Hung", 0); c.closedSafeDoor = room.Sprite(); c.showElements = Sp(room, 1); c.weight = w0.transform;
        c.box = room.Sprite("Box", 1, .75f, .7f).transform; c.switcher = sw.GetComponent<Collider2D>(); c.starHook = s[3];
        var w = room.On<Level080Weight>("Weight", 1, 2, -1.4f);
        w.weightOnChain = w0; w.chain = c; w.starWeight = s[4];
        room.Play();
        hook.Tap(); hook.Select(); f.Tap(); Host.Wait(0.4f);
        // After the hook is placed on the floor, a repeat tap on the floor must return false.
        Assert.False(f.Tap());
        Host.Wait(1f);
        Host.Drag(w.gameObject, w0.transform.position); Host.Wait(0.6f);
        // The weight is dragged before the chain is hung, so the hung weight sprite must keep
        // alpha 0.
        Assert.Equal(0, w0.color.a);
        ch.Tap(); ch.Select(); c.Tap(); Host.Wait(0.6f);
        Host.Drag(w.gameObject, w0.transform.position); Host.Wait(0.4f);
        // X acceleration goes .75, 0, .75, holding each value for 0.03 seconds: a quick
        // back-and-forth tilt.
        foreach (float x in new[] { .75f, 0, .75f }) { Input.acceleration = new Vector3(x, 0); Host.Wait(0.03f); }
        sw.Tap(); Host.Wait(0.6f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level081()
    {
        var room = Room.Begin(81);
        var s = room.Stars(5);
        var cb = room.On<Entity>("Crowbar", 1, -2);
        var jk = room.On<Entity>("Jack", 1, -1);
        var hd = room.On<Entity>("Handle", 1, 1);
        var jr = room.On<Entity>("JackR");
        jr.gameObject.SetActive(false);
        // Jack plus handle combine into JackR, which starts inactive.
        jk.combineWith = hd; jk.combineResult = jr;
        var d = room.On<Level081Door>("Door", 1, 0, 1);
        var u = d.gameObject.AddComponent<Level081RiseUpDoor>();
        var h = room.On<Level081JackHand>("Hand", 1, 2, -2);
        var hc = h.GetComponent<Collider2D>();
        hc.enabled = false;
        d.crowbarEntity = cb; d.jackResult = jr; d.jackHandle = hd; d.jack = jk; d.jackElements = Sp(room, 1); d.jackHand = hc;
        d.starCrowbar = s[0]; d.starJackHandle = s[1]; d.starJack = s[2]; d.starDoor = u.starDoor = s[3]; d.starJackHand = h.starJackHand = s[4];
        h.doorController = u; h.door = d.transform; h.topJackPart = h.springJack = room.Sprite().transform;
        u.topBounce = 3; u.controller = room;
        room.Play();
        cb.Tap(); jk.Tap(); hd.Tap();
        jk.Select(); hd.Select();
        jr.Select(); d.Tap();
        // JackR used on the door before the crowbar must stay in the inventory, so GetCell is not
        // null.
        Assert.NotNull(jr.GetCell());
        cb.Select(); d.Tap(); Host.Wait(1.4f);
        jr.Select(); d.Tap();
        Host.Press(h.gameObject);
        // While the hand is held, the pointer circles it at angles 0, -10, and so on down to -1070
        // degrees. That is 108 frames and almost three clockwise turns.
        for (int a = 0; a < 1080; a += 10) { Input.mousePosition = h.transform.position + Dir(-a); Host.Frame(); }
        // The door is dragged up to y = 2.9, just under u.topBounce = 3.
        Host.Drag(d.gameObject, new Vector3(0, 2.9f)); Host.Wait(0.6f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level082()
    {
        var room = Room.Begin(82);
        var s = room.Stars(2);
        var cb = room.On<Entity>("Crowbar", 1, -2);
        var h = room.On<Level082Hole>("Hole");
        var hc = h.GetComponent<Collider2D>();
        hc.enabled = false;
        room.On<Level082ShakePhone>("Cover").hole = hc;
        h.crowbarEntity = cb; h.closedHole = room.Sprite(); h.controller = room; h.starFloor = s[0]; h.starCrowbar = s[1];
        room.Play();
        cb.Tap(); cb.Select();
        // A tilt of (.5, 1.2) must not make the hole tappable. Only after x goes back to 0 with y
        // still 1.2 does the tap succeed.
        Input.acceleration = new Vector3(.5f, 1.2f); Host.Wait(0.6f);
        Assert.False(h.Tap());
        Input.acceleration = new Vector3(0, 1.2f); Host.Wait(0.6f);
        h.Tap(); Host.Wait(4.2f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level083()
    {
        var room = Room.Begin(83);
        var k = room.Add<Level083CellController>();
        var c = new Level083Cell[3];
        for (int i = 0; i < 3; i++) { c[i] = room.On<Level083Cell>("C" + i, 1, i); c[i].cellController = k; }
        // Only cell C0 gets a Piece child.
        c[0].Add<SpriteRenderer>("Piece");
        var b = room.On<Level083Button>("Check", 1, 0, -2);
        b.cellController = k;
        // validValue holds two three-character patterns, and the test runs one check round for
        // each.
        k.cells = c; k.validValue = new[] { "010", "001" }; k.crosses = Sp(room, 2);
        k.buttonCollider = b.GetComponent<Collider2D>(); k.door = room.Add<Transform>(); k.controller = room; k.starCheckBtn = room.Star();
        room.Play();
        b.Tap();
        // Pressing check before any cell is tapped must leave the first cross at alpha 0.
        Assert.Equal(0, k.crosses[0].color.a);
        c[0].Tap(); c[1].Tap(); b.Tap(); Host.Wait(0.6f);
        c[1].Tap(); c[2].Tap(); b.Tap(); Host.Wait(1.6f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level084()
    {
        var room = Room.Begin(84);
        var s = room.Stars(4);
        var a = room.On<Entity>("A", 1, -2);
        var b = room.On<Entity>("B", 1, -1);
        var x = room.On<Entity>("X", 1, 2);
        var f = room.On<Level084Frame>("Frame");
        var t = room.On<Level084Torge>("Torge", 1, 2, 1);
        f.entityElements = new[] { a, b }; f.elements = Sp(f, 2); f.stars = new[] { s[0], s[1] };
        // The frame holds the torge collider and disables it.
        f.torge = t.GetComponent<Collider2D>(); f.torge.enabled = false; f.starDoor = s[2]; f.starTongeDoor = t.starTongeDoor = s[3];
        t.topBounce = 1.5f; t.bottomBounce = -1; t.frame = f; t.controller = room;
        room.Play();
        a.Tap(); b.Tap(); x.Tap();
        x.Select(); f.Tap();
        // The unrelated item X used on the frame must stay in the inventory.
        Assert.NotNull(x.GetCell());
        a.Select(); f.Tap(); Host.Wait(1f);
        b.Select(); f.Tap(); Host.Wait(1f);
        // The torge is dragged to y = -.95, just above its bottomBounce of -1.
        Host.Drag(t.gameObject, new Vector3(2, -.95f)); Host.Wait(0.6f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level085()
    {
        var room = Room.Begin(85);
        var k = room.On<Level085Keyboard>("Pad");
        k.tip = room.Sprite(); k.star = room.Star(); k.controller = room; k.password = "85";
        // Keys are built for the digits 1, 5 and 8. The wrong code "15" is typed first, then the
        // password "85".
        k.Keys("158");
        room.Play();
        k.Type("15");
        k.Type("85");
        room.AssertCompleted();
    }

    [Fact]
    public void Level086()
    {
        var room = Room.Begin(86);
        var sc = room.Add<Level086Screen>();
        var p = new Level086Point[9];
        // Nine points form a 3×3 grid: P(i) has row i / 3 and column i % 3, and is placed at x =
        // column, y = -row. P4 is the centre.
        for (int i = 0; i < 9; i++) { p[i] = room.On<Level086Point>("P" + i, 0, i % 3, -i / 3); p[i].row = i / 3; p[i].column = i % 3; p[i].screen = sc; }
        sc.points = p; sc.figures = Sp(room, 3); sc.door = sc.transform; sc.controller = room;
        var r = room.On<Level086Reset>("Reset", 1, 4);
        r.screen = sc; r.starReset = room.Star();
        // Load starts the room, and the reset button and the points are swapped for their Live
        // counterparts.
        room = room.Load(); r = r.Live(); p = System.Array.ConvertAll(p, x => x.Live());
        r.Tap(); Host.Wait(0.6f);
        foreach (int i in new[] { 5, 1, 7, 2, 6 }) p[i].Tap();
        // After the five taps 5, 1, 7, 2 and 6, the centre point's collider must still be enabled.
        // Taps 4, 3, 8 and 0 then complete all nine.
        Assert.True(p[4].GetComponent<Collider2D>().enabled);
        foreach (int i in new[] { 4, 3, 8, 0 }) p[i].Tap();
        Host.Wait(2.1f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level087()
    {
        var room = Room.Begin(87);
        var k = room.Add<Level087ButtonController>();
        var b = new Level087Button[2];
        // Both buttons start at state 3. validState is 4 - i, so B0 expects 4 and B1 expects 3.
        for (int i = 0; i < 2; i++) { b[i] = room.On<Level087Button>("B" + i, 1, i); b[i].state = 3; b[i].validState = 4 - i; b[i].btnController = k; b[i].star = room.Star(); }
        k.buttons = b; k.door = room.Add<Transform>(); k.controller = room;
        room.Play();
        for (int i = 0; i < 7; i++) b[1].Tap();
        b[0].Tap(); Host.Wait(1.6f);
        room.AssertCompleted();
    }

    /// <summary>
    /// Presses on h and releases at its position offset by (dx, dy), which is a swipe in that
    /// direction.
    /// </summary>
    static void Swipe(Component h, float dx, float dy)
    {
        Host.Press(h.gameObject);
        Host.Release(h.gameObject, h.transform.position + new Vector3(dx, dy));
    }

    [Fact]
    public void Level088()
    {
        var room = Room.Begin(88);
        var k = room.Add<Level088HeadsController>();
        var h = new Level088Head[2];
        // Head i gets validState 1 + i, three head sprites and its own star.
        for (int i = 0; i < 2; i++) { h[i] = room.On<Level088Head>("H" + i, 1, 2 * i); h[i].validState = 1 + i; h[i].heads = Sp(h[i], 3); h[i].headsController = k; h[i].star = room.Star(); }
        k.heads = h; k.controller = room;
        room.Play();
        Swipe(h[0], 0, 1);
        // An upward swipe on H0 must leave its state at 0.
        Assert.Equal(0, h[0].state);
        // The solution is a left swipe on H0 and a right swipe on H1.
        Swipe(h[0], -1, 0); Swipe(h[1], 1, 0); Host.Wait(0.6f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level089()
    {
        var room = Room.Begin(89);
        var h = room.On<Level089Horn>("Horn", 1, 3, .4f);
        var t = new[] { room.On<Level089Tick>("T1"), room.On<Level089Tick>("T2") };
        // The horn and both ticks share the same tick1 and tick2 transforms.
        foreach (var x in t) { x.tick1 = h.tick1 = t[0].transform; x.tick2 = h.tick2 = t[1].transform; x.star = room.Star(); }
        h.validAngles = new[] { 30 }; h.clock = room.Add<Transform>(); h.controller = room; h.starHorn = room.Star();
        room.Play();
        h.Tap(); Host.Wait(0.3f);
        // The ticks are dragged to the unit points at 120 and 239 degrees. The horn is tapped
        // before and after.
        Host.Drag(t[0].gameObject, Dir(120)); Host.Drag(t[1].gameObject, Dir(239));
        h.Tap(); Host.Wait(1.8f);
        room.AssertCompleted();
    }

    [Fact]
    public void Level090()
    {
        var room = Room.Begin(90);
        var s = room.Stars(6);
        var le = room.On<Entity>("Bulb", 1, -2);
        var pe = room.On<Entity>("PlaneItem", 1, -1);
        var l = room.On<Level090Lamp>("Socket", 1, 0, 2);
        var p = room.On<Level090Plane>("Slot", 0, 2, 2);
        var b = room.On<Level090Button>("Switch", 1, 3);
        var k = room.On<Level090Keyboard>("Pad", 1, 0, -2);
        l.lampEntity = le; l.lamp = l.Sprite("Lamp", 0); l.lightLamp = room.Sprite("Light", 0); l.planeWithNumber = p.planeWithNumber = room.Sprite("Num", 0);
        l.plane = p; l.starLampEntity = s[0]; l.starPatrone = s[1]; l.starSwitch = b.starSwitch = s[2];
        p.planeEntity = pe; p.plane = p.GetComponent<SpriteRenderer>(); p.lamp = l; p.starPlaneEntity = s[3]; p.starPlane = s[4];
        b.lampController = l;
        k.starKeyboard = s[5]; k.controller = room; k.password = "90";
        // The keypad offers 0 and 9, and the password is "90".
        k.Keys("09");
        room.Play();
        le.Tap(); pe.Tap();
        b.Tap();
        // Pressing the switch before the bulb is fitted must leave the light off.
        Assert.False(l.isLightActive);
        le.Select(); l.Tap(); Host.Wait(1.2f);
        pe.Select(); p.Tap(); Host.Wait(0.9f);
        b.Tap(); Host.Wait(0.4f);
        k.Type("90");
        room.AssertCompleted();
    }

    [Fact]
    public void Level091()
    {
        var room = Room.Begin(91);
        var k = room.Add<Level091LocksController>();
        var ls = new Level091Lock[2];
        for (int i = 0; i < 2; i++) { var x = ls[i] = room.On<Level091Lock>("L" + i, 1, i); x.lockPart = x.Sprite("P"); x.cylinder = x.Sprite("C"); x.locksController = k; x.star = room.Star(); }
        k.locks = ls; k.door = room.Add<Transform>(); k.controller = room;
        room.Play();
        ls[0].Tap(); Host.Wait(1.3f);
        ls[1].Tap();
        // Tapping L0 and then L1 must not complete the locks. L0 needs a second tap before the
        // door sequence.
        Assert.False(k.IsComplete);
        ls[0].Tap(); Host.Wait(1.9f);
        room.AssertCompleted();
    }
}
