/*
 * Plays levels 20 to 31 from start to completion, in the same manner as the level 8 to 19 tests:
 * build and wire, Play, solve with taps, drags and tilt, then AssertCompleted. Two helpers shorten
 * the setup. Pad builds a keypad of any Keyboard type with digits 0 to 9 and the code "42". Off
 * turns off an object's Collider2D, for objects that a level script is expected to make reachable
 * later.
 */
using UnityEngine;
using Xunit;

public class Levels020_031Tests
{
    /// <summary>
    /// Keypad wired to the room with the ten digit keys and password "42"; levels 20 and 31 both
    /// type 42 to finish.
    /// </summary>
    static T Pad<T>(LocationController r) where T : Keyboard
    {
        var k = r.On<T>("Pad", 1, 0, -4);
        k.controller = r;
        k.password = "42";
        k.Keys("0123456789");
        return k;
    }

    /// <summary>
    /// Disables the Collider2D and returns the same component, so it can wrap a creation call
    /// inline.
    /// </summary>
    static T Off<T>(T c) where T : Component
    {
        c.GetComponent<Collider2D>().enabled = false;
        return c;
    }

    [Fact]
    public void Level020()
    {
        var r = Room.Begin(20);
        var n = r.On<Entity>("Knife", 1, -2);
        var c = r.On<Level020DoorCover>("Cover", 1, 2);
        c.puttyKnife = n;
        c.star = r.Star();
        var p = r.Add<Level020PuttyEntity>();
        p.scrubElement = c.transform;
        p.puttyKnife = n;
        p.starKnife = r.Star();
        var k = Pad<Level020Keyboard>(r);
        // The pad hides the cover's renderer and uses its own Collider2D as btnController.
        k.hideElements = new[] { c.GetComponent<SpriteRenderer>() };
        k.btnController = k.GetComponent<Collider2D>();
        k.puttyKnife = n;
        k.starKeyboard = r.Star();
        r.Play();
        n.Tap();
        // A 1 s drag over the cover with the knife only picked up must leave its alpha at 1. With
        // the knife selected, a 2.1 s drag to the same point comes before typing 42, which
        // completes.
        Host.Drag(c.gameObject, new Vector3(3, 2, 0), 1);
        Assert.Equal(1, c.GetComponent<SpriteRenderer>().color.a);
        n.Select();
        Host.Drag(c.gameObject, new Vector3(3, 2, 0), 2.1f);
        k.Type("42");
        r.AssertCompleted();
    }

    [Fact]
    public void Level021()
    {
        var r = Room.Begin(21);
        var s = r.Stars(3);
        var n = r.On<Entity>("Knife");
        // Box and button piece both start with their Collider2D off.
        var b = Off(r.On<Level021Box>("Box", 0));
        var e = Off(r.On<Entity>("Piece", 0));
        b.knife = n;
        b.openedBox = r.Sprite("Open", 0);
        b.buttonEntity = e.GetComponent<SpriteRenderer>();
        b.starKnife = r.Star();
        var f = r.On<Level021ShakePhone>("Phone");
        f.closedBox = b.GetComponent<SpriteRenderer>();
        f.starBox = s[0];
        f.starButton = s[1];
        var t = r.Add<Level021ButtonsController>();
        t.controller = r;
        t.door = r.Add<Transform>("Door");
        Level021Button B(float a)
        {
            var u = r.On<Level021Button>("Button", 1, a);
            u.centerButton = r.Sprite("Center", a);
            u.btnController = t;
            u.star = r.Star();
            return u;
        }
        var l = t.leftBtn = B(1);
        var g = t.rightBtn = B(0);
        // The right button starts marked used and takes the piece item.
        g.isUsed = true;
        g.buttonEntity = e;
        g.starBox = s[2];
        // Acceleration starts at (0,-1,0) and changes to (0,0.5,0) for 0.6 s after the knife is
        // picked up.
        Input.acceleration = new Vector3(0, -1, 0);
        r.Play();
        n.Tap();
        Input.acceleration = new Vector3(0, 0.5f, 0);
        Host.Wait(0.6f);
        n.Select();
        // Two box taps 0.2 s apart must log CottonRip exactly once.
        var heard = Room.Logged(() =>
        {
            b.Tap();
            Host.Wait(0.2f);
            b.Tap();
            Host.Wait(1.8f);
        });
        Assert.Single(heard, "sound: CottonRip");
        // Tapping the right button before the piece is used keeps isUsed true. After the piece is
        // used on it, the order right, left, right completes after 1.1 s.
        e.Tap();
        g.Tap();
        Assert.True(g.isUsed);
        e.Select();
        g.Tap();
        l.Tap();
        g.Tap();
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level022()
    {
        var r = Room.Begin(22);
        var k = r.On<Entity>("Key");
        var c = r.On<Entity>("Clout");
        var p = Off(r.On<Entity>("Pistol", 0));
        var h = r.On<Level022Holster>("Holster", 0);
        h.keyEntity = k;
        h.pistol = p.GetComponent<SpriteRenderer>();
        h.starKey = r.Star();
        h.starHolster = r.Star();
        var d = r.On<Level022Door>("Door");
        // Three hole sprites, matched by three door taps with the pistol selected.
        d.holes = new[] { r.Sprite("Hole", 0), r.Sprite("Hole", 0), r.Sprite("Hole", 0) };
        d.controller = r;
        d.pistolEntity = p;
        d.cloutEntity = c;
        d.starClout = r.Star();
        d.starDoor = r.Star();
        r.Play();
        // The key put in the holster comes 1.05 s before the pistol is picked up. The clout used
        // on the door before any shot stays in inventory, and it finishes the level after the
        // three shots.
        k.Tap();
        k.Select();
        h.Tap();
        Host.Wait(1.05f);
        p.Tap();
        c.Tap();
        c.Select();
        d.Tap();
        Assert.NotNull(c.GetCell());
        p.Select();
        for (int i = 0; i < 3; i++) d.Tap();
        c.Select();
        d.Tap();
        r.AssertCompleted();
    }

    [Fact]
    public void Level023()
    {
        var r = Room.Begin(23);
        var t = r.Add<Level023BtnController>();
        t.controller = r;
        t.door = r.Add<Transform>("Door");
        // Buttons 0 and 1 list each other, and button 2 lists none.
        var b = t.buttons = new Level023Button[3];
        for (int i = 0; i < 3; i++)
        {
            b[i] = r.On<Level023Button>("Button", 1, i);
            b[i].btnController = t;
            b[i].buttons = new Level023Button[0];
        }
        b[0].buttons = new[] { b[1] };
        b[1].buttons = new[] { b[0] };
        r.Play();
        // Two taps return button 2 to BtnState 0. Tapping button 0 and then button 2 completes
        // after 1.1 s.
        b[2].Tap();
        b[2].Tap();
        Assert.Equal(0, b[2].BtnState);
        b[0].Tap();
        b[2].Tap();
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level024()
    {
        var r = Room.Begin(24);
        var n = r.On<Entity>("Knife");
        var x = r.On<Entity>("Axe");
        var e = Off(r.On<Entity>("Apple", 0));
        var a = r.On<Level024Apples>("Apples", 0);
        a.knifeEntity = n;
        a.apple = e.GetComponent<SpriteRenderer>();
        a.starKnife = r.Star();
        a.starApples = r.Star();
        a.starApple = r.Star();
        var y = r.On<Level024Key>("Key", 0, 2);
        // The key's Entity starts disabled, and it is picked up only after the apple is used on
        // the key object.
        var k = y.gameObject.AddComponent<Entity>();
        k.enabled = false;
        var w = r.On<Level024Window>("Window", 0, 2);
        w.key = y.GetComponent<SpriteRenderer>();
        w.pig = y.pig = r.Sprite("Pig", 0);
        w.axeEntity = x;
        w.starAxe = r.Star();
        w.starKey = r.Star();
        w.starWindow = r.Star();
        y.appleEntity = e;
        var d = r.On<Level024Door>("Door");
        d.controller = r;
        d.keyEntity = k;
        r.Play();
        n.Tap();
        n.Select();
        // Two taps on the apples with the knife, 0.4 s apart, must log CottonRip exactly once.
        var heard = Room.Logged(() =>
        {
            a.Tap();
            Host.Wait(0.4f);
            a.Tap();
            Host.Wait(1.7f);
        });
        Assert.Single(heard, "sound: CottonRip");
        // The apple used on the key object before the window is broken stays in inventory. After
        // the axe on the window and 2.3 s, the apple is used again, and 1.4 s later the key is
        // picked up for the door.
        e.Tap();
        e.Select();
        y.Tap();
        Assert.NotNull(e.GetCell());
        x.Tap();
        x.Select();
        w.Tap();
        Host.Wait(2.3f);
        e.Select();
        y.Tap();
        Host.Wait(1.4f);
        k.Tap();
        k.Select();
        d.Tap();
        Host.Wait(1.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level025()
    {
        var r = Room.Begin(25);
        var m = r.Sprite("Maze");
        // The maze is scaled to 0.23. The point inside it is kinematic with zero gravity, and the
        // door gets its Rigidbody2D.
        m.transform.localScale = Vector3.one * 0.23f;
        var p = m.Add<Level025Point>("Point", typeof(SpriteRenderer), typeof(Rigidbody2D));
        var d = r.On<Level025Door>("Door");
        p.doorController = d;
        var b = d.point = p.GetComponent<Rigidbody2D>();
        b.isKinematic = true;
        b.gravityScale = 0;
        d.labirint = m.transform;
        d.controller = r;
        d.star = r.Star();
        // Under a tilt of (0.1,1,0), the point's local y must stay 0 for 0.5 s until the door is
        // tapped. After the tap, 3 s under the same tilt completes the level.
        Input.acceleration = new Vector3(0.1f, 1, 0);
        r.Play();
        Host.Wait(0.5f);
        Assert.Equal(0, p.transform.localPosition.y);
        d.Tap();
        Host.Wait(3);
        r.AssertCompleted();
    }

    [Fact]
    public void Level026()
    {
        var r = Room.Begin(26);
        var e = r.On<Entity>("Item", 1, -2);
        var h = r.On<Level026Hole>("Hole");
        // The ball starts inactive with zero gravity; the hole gets its transform.
        var b = r.Add<Level026Ball>("Ball", typeof(SpriteRenderer), typeof(Rigidbody2D));
        b.gameObject.SetActive(false);
        b.GetComponent<Rigidbody2D>().gravityScale = 0;
        b.controller = r;
        b.door = r.Add<Transform>("Door");
        b.button = r.Add<Transform>("Button");
        b.starEndHole = r.Star();
        h.ballEntity = e;
        h.ball = b.transform;
        h.starHole = r.Star();
        h.starBall = r.Star();
        r.Play();
        // A tap on the hole with the item only picked up must keep the ball inactive. After the
        // item is used on the hole, a tilt of (1,1,0) for 3.5 s completes.
        e.Tap();
        h.Tap();
        Assert.False(b.gameObject.activeSelf);
        e.Select();
        h.Tap();
        Input.acceleration = new Vector3(1, 1, 0);
        Host.Wait(3.5f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level027()
    {
        var r = Room.Begin(27);
        var p = r.Add<Level027WhitePoint>("Point", typeof(Rigidbody2D));
        p.GetComponent<Rigidbody2D>().gravityScale = 0;
        p.redPoints = new[] { r.Add<Transform>("Red") };
        // The red point sits at x = 1 and the green one at x = -1.
        p.redPoints[0].position = new Vector3(1, 0, 0);
        p.greenPoint = r.Add<Transform>("Green");
        p.greenPoint.position = new Vector3(-1, 0, 0);
        p.door = r.Add<Transform>("Door");
        p.controller = r;
        // After 2.6 s tilted toward +x, where the red point is, the white point must be back at
        // the origin. Tilting toward -x, where the green point is, for 4 s completes.
        Input.acceleration = new Vector3(0.5f, 0, 0);
        r.Play();
        Host.Wait(2.6f);
        Assert.Equal(Vector3.zero, p.transform.position);
        Input.acceleration = new Vector3(-1, 0, 0);
        Host.Wait(4);
        r.AssertCompleted();
    }

    [Fact]
    public void Level028()
    {
        var r = Room.Begin(28);
        var k = r.On<Entity>("Key", 1, 3);
        var l = r.On<Level028LampController>("Lamp");
        l.rend = l.GetComponent<SpriteRenderer>();
        l.key = k.GetComponent<Collider2D>();
        l.starLamp = r.Star();
        l.starKey = r.Star();
        l.starDoor = r.Star();
        var d = r.On<Level028Door>("Door", 1, -3);
        d.keyEntity = k;
        d.controller = r;
        d.lamp = l;
        d.darkness = r.Sprite("Dark");
        r.Play();
        // The key's tap returns false until the lamp is dragged to (3,-1,0). After that the key is
        // picked up and opens the door.
        Assert.False(k.Tap());
        Host.Drag(l.gameObject, new Vector3(3, -1, 0));
        k.Tap();
        k.Select();
        d.Tap();
        r.AssertCompleted();
    }

    [Fact]
    public void Level029()
    {
        var r = Room.Begin(29);
        var e = r.On<Entity>("Item", 1, -3);
        var t = r.Add<Level029HandleController>();
        t.pokerEntity = e;
        t.controller = r;
        // Builds an ice handle at the given x, with its own renderer as the ice, a handle sprite
        // and a star, linked to the shared controller.
        Level029Handle H(float x)
        {
            var h = r.On<Level029Handle>("Ice", 1, x, 0.3f);
            h.ice = h.GetComponent<SpriteRenderer>();
            h.handle = r.Sprite("Handle");
            h.handleController = t;
            h.star = r.Star();
            return h;
        }
        var a = H(2.2f);
        var b = H(0.4f);
        t.handles = new[] { a, b };
        var p = r.On<Level029Poker>("Area");
        p.pokerEntity = e;
        p.poker = r.Add<Transform>("Poker");
        p.poker.gameObject.SetActive(false);
        p.hot = p.poker.Add<SpriteRenderer>("Hot");
        p.fire = r.Add<Transform>("Fire");
        // Fire sits at x = 1.3, between the handles at 2.2 and 0.4.
        p.fire.position = new Vector3(1.3f, 0.3f, 0);
        p.handles = new[] { a.transform, b.transform };
        p.starPoker = r.Star();
        p.starFire = r.Star();
        r.Play();
        e.Tap();
        // Tapping handle a before the poker is used keeps its Collider2D enabled. With the poker
        // selected, a 5 s drag by +0.9 comes before handle a's tap, and one by -0.9 before handle
        // b's tap, which completes.
        a.Tap();
        Assert.True(a.GetComponent<Collider2D>().enabled);
        e.Select();
        Host.Drag(p.gameObject, new Vector3(0.9f, 0, 0), 5);
        a.Tap();
        e.Select();
        Host.Drag(p.gameObject, new Vector3(-0.9f, 0, 0), 5);
        b.Tap();
        r.AssertCompleted();
    }

    [Fact]
    public void Level030()
    {
        var r = Room.Begin(30);
        var s = r.Stars(3);
        var o = r.On<Entity>("Rod");
        var j = r.On<Entity>("Jar");
        var q = r.On<Entity>("Rig");
        q.gameObject.SetActive(false);
        o.combineWith = j;
        o.combineResult = q;
        var w = r.On<Level030Water>("Water");
        var u = r.Add<Level030Udochka>("InWater", typeof(SpriteRenderer), typeof(PolygonCollider2D));
        Off(u);
        var c0 = r.Add<Transform>("Boot").gameObject;
        var f = r.On<Entity>("Fish");
        f.gameObject.SetActive(false);
        // Catches in order: a boot object, then the fish item; both start inactive.
        u.catchs = new[] { c0, f.gameObject };
        c0.SetActive(false);
        w.UdochkaEntityResult = q;
        w.udochka = o;
        w.banka = j;
        w.objects = new[] { u.GetComponent<SpriteRenderer>() };
        w.starUdochka = s[0];
        w.starBanka = s[1];
        w.starWater = s[2];
        w.starUdochkaInWater = u.starUdochkaInWater = r.Star();
        var k = Off(r.On<Entity>("Key"));
        var c = r.On<Level030Cat>("Cat");
        c.fishEntity = f;
        c.key = k.GetComponent<Collider2D>();
        c.cat = c.GetComponent<SpriteRenderer>();
        c.catWithFish = r.Sprite("Fed", 0);
        var d = r.On<Level030Door>("Door");
        d.controller = r;
        d.keyEntity = k;
        d.starKey = u.starKey = r.Star();
        // Casts, waits 0.6 s and steps up to 600 frames until isCaught is set, then taps twice 0.6
        // s apart. Fish is called twice after the first cast, so each catch takes one round.
        void Fish()
        {
            u.Tap();
            Host.Wait(0.6f);
            for (int i = 0; i < 600 && !u.isCaught; i++) Host.Frame();
            u.Tap();
            Host.Wait(0.6f);
            u.Tap();
        }
        r.Play();
        // Rod and jar are combined by tapping the jar's cell, and the result is used on the water.
        o.Tap();
        j.Tap();
        o.Select();
        Host.Tap(j.GetCell().gameObject);
        q.Select();
        w.Tap();
        // This first cast is pulled in after 0.6 s without waiting for isCaught, and the boot must
        // stay inactive.
        u.Tap();
        Host.Wait(0.6f);
        u.Tap();
        Host.Wait(0.6f);
        Assert.False(c0.activeSelf);
        Fish();
        Fish();
        // The fish fed to the cat comes 0.6 s before the key is picked up. A door tap 0.4 s after
        // the key is used must return false, and the room completes 0.8 s later.
        f.Select();
        c.Tap();
        Host.Wait(0.6f);
        k.Tap();
        k.Select();
        d.Tap();
        Host.Wait(0.4f);
        Assert.False(d.Tap());
        Host.Wait(0.8f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level031()
    {
        var r = Room.Begin(31);
        var k = Pad<Level031Keyboard>(r);
        // The pad uses its own Collider2D as btnController.
        k.btnController = k.GetComponent<Collider2D>();
        k.door = r.Add<Transform>("Door");
        k.stars = r.Stars(2);
        r.Play();
        // "47" is wrong; "42" completes after 1.1 s.
        k.Type("47");
        k.Type("42");
        Host.Wait(1.1f);
        r.AssertCompleted();
    }
}
