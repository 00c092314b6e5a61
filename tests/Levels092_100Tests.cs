/*
 * Plays levels 92 to 100 end to end. Each test builds the level's objects with the Room helpers
 * under the inactive root from Room.Begin, wires their fields by tuple assignment and calls Play.
 * It then drives taps, drags and waits, and checks that the level is recorded completed with the
 * end-level window up. Objects come with colliders on unless Off turns them off, and containers
 * whose own active flag is cleared stay inactive when Play activates the root. Several tests first
 * assert that a wrong move changes nothing, then make the right one.
 */
using UnityEngine;
using Xunit;

public class Levels092_100Tests
{
    /// <summary>
    /// Turns off the collider that Sprite, and so On, always attaches, for objects that must not
    /// take taps at start.
    /// </summary>
    static void Off(Component c) => c.GetComponent<Collider2D>().enabled = false;

    static Vector3 V(float x, float y) => new Vector3(x, y, 0);

    [Fact]
    public void Level092()
    {
        var r = Room.Begin(92);
        var st = r.Stars(3);
        var s = r.Sprite();
        var p = r.On<Entity>();
        var k = r.On<Entity>("K", 0);
        Off(k);
        // Petard, hole and rope are invisible (alpha 0) and placed one unit apart along x, at 1, 2
        // and 3.
        var pt = r.On<Level092Petard>(null, 0, 1, 0);
        var h = r.On<Level092Hole>(null, 0, 2, 0);
        Off(h);
        var rp = r.On<Level092Rope>(null, 0, 3, 0);
        Off(rp);
        var d = r.On<Level092Door>();
        (pt.petardEntity, pt.hole, pt.starPetard, pt.starRope) = (p, h.GetComponent<Collider2D>(), st[0], st[1]);
        (h.rope, h.petardCover) = (rp.GetComponent<SpriteRenderer>(), s);
        (rp.topBounce, rp.bottomBounce, rp.key, rp.cover, rp.petardElements, rp.starRope, rp.starKey) = (1, -1, k.GetComponent<Collider2D>(), s, new[] { s }, st[1], st[2]);
        (d.keyEntity, d.controller, d.starKey) = (k, r, st[2]);
        r.Play();
        p.Tap();
        p.Select();
        pt.Tap();
        h.Tap();
        // This drag ends at y -2, below the rope's bottomBounce of -1, and is expected to leave
        // the rope at y 0.
        Host.Drag(rp.gameObject, V(3, -2), 0);
        Assert.Equal(0, rp.transform.localPosition.y);
        // This one ends at -0.95, just inside the -1 bound; after the wait comes the key, whose
        // collider started off.
        Host.Drag(rp.gameObject, V(3, -0.95f), 0.5f);
        Host.Wait(0.7f);
        k.Tap();
        k.Select();
        d.Tap();
        Host.Wait(1.2f);
        r.AssertCompleted();
    }

    /// <summary>
    /// Makes an opaque part at (x, y) under the controller, with a star of its own and both border
    /// points set to its own transform.
    /// </summary>
    static Level093Part Part(Level093PartsController c, float x, float y, bool h)
    {
        var p = c.On<Level093Part>(null, 1, x, y);
        (p.isHorizontal, p.borderPoints, p.partsController, p.star) = (h, new[] { p.transform, p.transform }, c, c.Star());
        return p;
    }

    /// <summary>
    /// A swipe: press on the object, then release at the given room point.
    /// </summary>
    static void Swipe(Component c, float x, float y)
    {
        Host.Press(c.gameObject);
        Host.Release(c.gameObject, V(x, y));
    }

    [Fact]
    public void Level093()
    {
        var r = Room.Begin(93);
        var c = r.Add<Level093PartsController>();
        (c.door, c.controller) = (r.Sprite().transform, r);
        var n = Part(c, -0.4f, -0.9f, true);
        var a = Part(c, 0, -0.9f, true);
        // Of the six entries the first four are the same part n, so only n, a and the vertical
        // part at (-0.39, 1) are distinct.
        c.parts = new[] { n, n, n, n, a, Part(c, -0.39f, 1, false) };
        r.Play();
        // A swipe from a, at x 0, to the left is expected to keep its collider on; the swipe to
        // the right then finishes the level.
        Swipe(a, -0.5f, -0.9f);
        Assert.True(a.GetComponent<Collider2D>().enabled);
        Swipe(a, 0.5f, -0.9f);
        Host.Wait(1.4f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level094()
    {
        var r = Room.Begin(94);
        var f = r.Add<Level094PartController>();
        // The controller's own active flag is off, so Play, which activates only the root, leaves
        // it and its parts inactive.
        f.gameObject.SetActive(false);
        var b = r.On<Level094Button>();
        (b.partController, b.starBtn, f.controller) = (f, r.Star(), r);
        // Each part gets its valid state, three empty sprite slots and a star of its own.
        Level094Part T(int v)
        {
            var t = f.On<Level094Part>();
            (t.validState, t.parts, t.partController, t.star) = (v, new Sprite[3], f, r.Star());
            return t;
        }
        var x = T(1);
        var y = T(2);
        f.parts = new[] { x, y };
        r.Play();
        b.Tap();
        Host.Wait(1);
        // x, valid state 1, gets four taps in all and y, valid state 2, gets two.
        foreach (var t in new[] { x, x, y, y, x, x })
            t.Tap();
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level095()
    {
        var r = Room.Begin(95);
        var f = r.Add<Level095PartController>();
        f.gameObject.SetActive(false);
        var m = r.On<Level095MiniField>();
        // The part starts opaque, half a unit right of the origin, with its collider off.
        var p = f.On<Level095Part>(null, 1, 0.5f, 0);
        Off(p);
        (m.partsController, m.starField, p.cell, p.partsController, p.star) = (f, r.Star(), f.Add<Transform>(), f, r.Star());
        (f.parts, f.miniField, f.miniFieldComplete, f.controller) = (new[] { p }, m.gameObject, r.Sprite().gameObject, r);
        f.miniFieldComplete.SetActive(false);
        r.Play();
        m.Tap();
        Host.Wait(0.6f);
        // A drag to (1, 1) is expected to leave the part's component enabled; the drag to (0, 1)
        // then completes the level.
        Host.Drag(p.gameObject, V(1, 1));
        Assert.True(p.enabled);
        Host.Drag(p.gameObject, V(0, 1));
        Host.Wait(0.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level096()
    {
        var r = Room.Begin(96);
        var b = r.On<Level096Button>();
        // The button's collider starts off, and each of the first two taps on it below is expected
        // to report false.
        Off(b);
        var g = new[] { r.Add<Level096Ring>(), r.Add<Level096Ring>() };
        // Ring 0 starts turned 180 degrees and ring 1 at 0, against the target angles of 90 and
        // 180 set below.
        g[0].transform.localEulerAngles = new Vector3(0, 0, 180);
        var t = r.On<Level096Tunner>();
        (t.hand, t.rings, t.angleRings, t.star) = (r.Add<Transform>(), g, new[] { 90, 180 }, r.Star());
        (b.rings, b.tunners, b.door, b.controller, b.starBtn) = (g, new[] { t.GetComponent<Collider2D>() }, r.Add<Transform>(), r, r.Star());
        g[0].buttonController = g[1].buttonController = b;
        r.Play();
        // Two press-and-release cycles on the tuner, each followed by a wait, before the button
        // tap that finishes.
        for (int i = 0; i < 2; i++)
        {
            Assert.False(b.Tap());
            Host.Press(t.gameObject);
            Host.Release(t.gameObject);
            Host.Wait(0.4f);
        }
        b.Tap();
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level097()
    {
        var r = Room.Begin(97);
        var s = r.Sprite();
        var n = r.Add<Animator>();
        var st = r.Stars(3);
        var k = r.On<Level097Keyboard>();
        // Key "1" sits at the keyboard's origin and "2" one unit right, so the taps at (0, 0) and
        // (1, 0) type the password "12".
        k.Add<Transform>("1");
        k.Add<Transform>("2").localPosition = V(1, 0);
        var w = r.On<Level097Window>();
        var j = r.On<Level097Projector>();
        Off(j);
        var ks = k.GetComponent<SpriteRenderer>();
        (k.password, k.controller, k.numbers, k.projector, k.window, k.darkDoor, k.starKeyboard, k.starProjector) = ("12", r, n, j.GetComponent<Collider2D>(), w.GetComponent<Collider2D>(), s, st[0], st[1]);
        (w.darkCover, w.darkProjectorOff, w.keyboard, w.door, w.darkDoor, w.projector, w.starWindow) = (s, s, ks, s, s, k.projector, st[2]);
        (j.darkProjectOff, j.darkProjectorOn, j.darkCover, j.proectorOn, j.ray, j.darkDoor, j.keyboard, j.numbers, j.keyboardController, j.starProjector) = (s, s, s, s, s, s, ks, n, k, st[1]);
        r.Play();
        w.Tap();
        j.Tap();
        // A second tap on the projector is expected to report false.
        Assert.False(j.Tap());
        k.Tap(0, 0);
        k.Tap(1, 0);
        r.AssertCompleted();
    }

    [Fact]
    public void Level098()
    {
        var r = Room.Begin(98);
        var s = r.Sprite();
        var t = r.On<Entity>();
        t.gameObject.SetActive(false);
        var x = r.On<Level098Box>();
        (x.tools, x.openedBox, x.starBox) = (new[] { t }, s, r.Star());
        var f = r.Add<Transform>();
        // Its own active flag is off, so the bolt inside stays inactive when Play activates the
        // root.
        f.gameObject.SetActive(false);
        var o = f.On<Level098Bolt>();
        var c = r.Add<Level098BoltsController>();
        var b = r.On<Level098Button>();
        // The controller sits three units right, invisible and with its collider off; its y bounds
        // are set to 1 and -1.
        var l = r.On<Level098Controller>(null, 0, 3, 0);
        Off(l);
        (b.field, b.openedControllerBox, b.controller, b.starController) = (f, s, l.GetComponent<SpriteRenderer>(), r.Star());
        (o.tool, o.boltsController, o.star, c.bolts, c.btn) = (t, c, r.Star(), new[] { o }, b);
        (l.topBounce, l.bottomBounce, l.controller, l.door, l.starController) = (1, -1, r, r.Add<Transform>(), b.starController);
        r.Play();
        x.Tap();
        x.Tap();
        b.Tap();
        Host.Wait(0.6f);
        // Before the tool is selected, a drag is expected to leave the bolt unrotated.
        Host.Drag(o.gameObject, V(1, 1.7f));
        Assert.Equal(0, o.transform.eulerAngles.z);
        t.Select();
        // Short strokes out from the bolt, each a little further round it, counter-clockwise.
        for (int i = 0; i < 150; i++)
            Host.Drag(o.gameObject, V(Mathf.Cos(i / 9f), 1.7f + Mathf.Sin(i / 9f)), 0);
        Host.Wait(1.6f);
        // The controller starts at y 0 with bounds of plus and minus 1, and is dragged to 0.9,
        // inside them.
        Host.Drag(l.gameObject, V(3, 0.9f));
        Host.Wait(1.9f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level099()
    {
        var r = Room.Begin(99);
        var f = r.Add<Level099CellController>();
        f.gameObject.SetActive(false);
        // A 4 by 4 grid: cell i sits at column i % 4 and row -(i / 4), so cell 6 is at (2, -1) and
        // cell 15 at (3, -3).
        var cs = new Level099Cell[16];
        for (int i = 0; i < 16; i++)
        {
            var e = cs[i] = f.Add<Level099Cell>();
            e.transform.localPosition = V(i % 4, -(i / 4));
            // Cell 14 gets no part and is the one empty cell.
            if (i == 14) continue;
            // Every other cell starts with its own part as its valid one, named with two digits,
            // for example "Part (06)".
            var p = e.currentPart = e.validPart = f.On<Level099Part>($"Part ({i:00})", 1, i % 4, -(i / 4));
            p.cellController = f;
            Off(p);
        }
        // Only the tile in cell 15 is out of place: it belongs in the empty cell 14 beside it.
        cs[14].validPart = cs[15].currentPart;
        var b = r.On<Level099Button>();
        (b.field, b.door, b.cellController, b.controller, b.star) = (f.transform, r.Add<Transform>(), f, r, r.Star());
        (f.reset, f.cells, f.button, f.part15) = (f.On<Level099Reset>(), cs, b, f.Sprite(null, 0));
        Off(f.reset);
        f.reset.cellController = f;
        r.Play();
        b.Tap();
        Host.Wait(0.6f);
        var a = cs[0].currentPart;
        // Cell 0 is far from the empty cell, and the tap is expected to leave its part there.
        a.Tap();
        Assert.Same(a, cs[0].currentPart);
        // Reset while a tile is still sliding: it goes back to its start cell, where the game holds it.
        var q = cs[15].currentPart;
        q.Tap();
        Host.Wait(0.2f);
        f.reset.Tap();
        Host.Wait(0.6f);
        Assert.Same(q, cs[15].currentPart);
        Assert.Equal(V(3, -3), q.transform.localPosition);
        // Tapped again with no reset, the tile is left to finish, and the level completes.
        q.Tap();
        Host.Wait(3.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level100()
    {
        var r = Room.Begin(100);
        var f = r.Add<Level100CellController>();
        f.gameObject.SetActive(false);
        var b = r.On<Level100Button>();
        (b.cellController, b.controller, b.star, f.button) = (f, r, r.Star(), b);
        // Two cells at x 0 and 1 whose parts are swapped: each cell's valid part is the other
        // cell's current one.
        f.cells = new Level100Cell[2];
        for (int i = 0; i < 2; i++)
        {
            f.cells[i] = f.Add<Level100Cell>();
            f.cells[i].transform.localPosition = V(i, 0);
            var p = f.cells[i].currentPart = f.On<Level100Part>(null, 1, i, 0);
            p.cellController = f;
            Off(p);
        }
        var q = f.cells[1].validPart = f.cells[0].currentPart;
        f.cells[0].validPart = f.cells[1].currentPart;
        r.Play();
        b.Tap();
        Host.Wait(0.6f);
        // A drag half way is expected to leave the part at x 0; the full drag onto cell 1
        // completes.
        Host.Drag(q.gameObject, V(0.5f, 0));
        Assert.Equal(0, q.transform.localPosition.x);
        Host.Drag(q.gameObject, V(1, 0));
        Host.Wait(0.6f);
        // Level 100 ends in the last-level window, not the end-level window that AssertCompleted
        // checks.
        Assert.True(PreferencesManager.Instance.IsLevelCompleted(100));
        Assert.Equal(UIManager.WIDGET_LAST_LEVEL_WINDOW, UIManager.Instance.GetCurrentWindow()?.name);
    }
}
