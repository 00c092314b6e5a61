/*
 * Tests for levels 44 to 55. Each test builds a room's objects by hand, starts it, replays the
 * winning input sequence and ends with AssertCompleted. Some tests first assert that a wrong move
 * leaves the state unchanged. V builds a flat vector. Off disables an object's collider and
 * returns it, so one call can both switch the object off for taps and fill a field with that
 * collider. No asserts that the room's level is not yet completed. Pad builds a keyboard whose
 * keys are exactly the password's characters. Shake gives one frame of strong sideways
 * acceleration and then settles on a downward reading.
 */
using UnityEngine;
using Xunit;

public class Levels044_055Tests
{
    static Vector3 V(float x, float y) => new Vector3(x, y, 0);

    /// <summary>
    /// Returns the same collider it disabled, so callers can assign the result directly to a field.
    /// </summary>
    static Collider2D Off(Component c)
    {
        var k = c.GetComponent<Collider2D>();
        k.enabled = false;
        return k;
    }

    static void No(LocationController r) => Assert.False(PreferencesManager.Instance.IsLevelCompleted(r.levelNumber));

    /// <summary>
    /// Keys receives only the password's characters. A wrong code is therefore always a reordering
    /// of those characters, as "21" is for "12".
    /// </summary>
    static T Pad<T>(LocationController r, string pw) where T : Keyboard
    {
        var k = r.On<T>("K");
        k.Keys(pw);
        k.controller = r;
        k.password = pw;
        return k;
    }

    /// <summary>
    /// Sets x acceleration to 2 for exactly one frame, then leaves Vector3.down in place for the
    /// rest of the test.
    /// </summary>
    static void Shake()
    {
        Input.acceleration = V(2, 0);
        Host.Frame();
        Input.acceleration = Vector3.down;
    }

    [Fact]
    public void Level044()
    {
        var r = Room.Begin(44);
        var s = r.Add<Level044Screen>("S");
        // Two scale pans share one screen, and only L is flagged as the left pan.
        var L = r.Add<Level044Libra>("L");
        var R = r.Add<Level044Libra>("R");
        R.transform.position = V(2, 0);
        L.screen = R.screen = s;
        L.isLeft = true;
        s.leftLibra = L; s.rightLibra = R; s.controller = r;
        // Creates an item of weight w placed at (w, −2). Item a has weight 1 at x 1, and item b
        // has weight 2 at x 2. Every item knows both pans.
        Level044Item W(int w)
        {
            var i = r.On<Level044Item>("W", 1, w, -2);
            i.weight = w; i.scalePans = new[] { L, R }; i.star = r.Star();
            return i;
        }
        var a = W(1); var b = W(2);
        s.items = new[] { a, b };
        r.Play();
        Host.Drag(a.gameObject, V(3, 3));
        Host.Wait(.5f);
        // Dropping an item at (3, 3), away from both pans, must leave it out of the scale.
        Assert.False(a.inScale);
        Host.Drag(a.gameObject, L.transform.position);
        // With weight 1 on the left pan and weight 2 on the right, the level completes with no
        // further wait.
        Host.Drag(b.gameObject, R.transform.position);
        r.AssertCompleted();
    }

    [Fact]
    public void Level045()
    {
        var r = Room.Begin(45);
        // Every star field in this level shares the single star t.
        var t = r.Star();
        var c = r.Add<Level045FragmentController>("C", typeof(Entity));
        var m = r.On<Level045Mirror>("M");
        // The mirror's collider is disabled and stored on the fragment controller. The controller
        // object's Entity becomes the mirror's entity.
        c.mirror = Off(m);
        m.mirrorEntity = c.GetComponent<Entity>(); m.mirrorPart = new[] { r.Sprite("P", 0) }; m.starMirror = t;
        Level045Fragment F(float x)
        {
            var f = r.On<Level045Fragment>("F", 1, x, -2);
            f.fragment = r.Sprite("S", 0, x); f.fragmentController = c; f.star = t;
            return f;
        }
        c.fragments = new[] { F(1), F(2) };
        var k = Pad<Level045Keyboard>(r, "12");
        k.starKeyboard = t;
        r.Play();
        foreach (var f in c.fragments) f.Tap();
        Host.Wait(.6f);
        m.Tap();
        // Checks that the mirror entity reference is set before it is selected and used on the
        // mirror.
        Assert.NotNull(m.mirrorEntity);
        m.mirrorEntity.Select();
        m.Tap();
        k.Type("12");
        r.AssertCompleted();
    }

    [Fact]
    public void Level046()
    {
        var r = Room.Begin(46);
        var k = Pad<Level046Keyboard>(r, "12");
        k.door = r.Add<Transform>("D"); k.stars = r.Stars(1);
        r.Play();
        // The reversed code uses the same two keys but must not complete the level.
        k.Type("21");
        No(r);
        k.Type("12");
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level047()
    {
        var r = Room.Begin(47);
        var t = r.Star();
        var p = r.Add<Level047TillPhone>("P");
        Level047DownDoor D(float b)
        {
            var d = r.On<Level047DownDoor>("D");
            // A negative border marks a door as the left one. The doors are built with borders −2
            // and 2.
            d.border = b; d.isLeftDoor = b < 0; d.star = t;
            return d;
        }
        p.doors = new[] { D(-2), D(2) }; p.starButton = t;
        var b = r.On<Level047Button>("B");
        b.door = r.Add<Transform>("Dr"); b.controller = r; b.starButton = t;
        // The downward reading is set before Play. It is switched to up only after both doors have
        // been dragged.
        Input.acceleration = Vector3.down;
        r.Play();
        Host.Drag(p.doors[0].gameObject, V(-1, 0));
        Host.Wait(.5f);
        // Dragging the left door only to x −1, short of its −2 border, must leave it closed.
        Assert.False(p.doors[0].IsOpen);
        Host.Drag(p.doors[0].gameObject, V(-2, 0));
        Host.Drag(p.doors[1].gameObject, V(2, 0));
        Input.acceleration = Vector3.up;
        Host.Wait(1.6f);
        b.Tap();
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level048()
    {
        var r = Room.Begin(48);
        var s = r.Sprite("S", 0);
        var e = r.Add<Level048Enemy>("E");
        var p = r.Add<Level048Player>("P");
        // Enemy and player both start at health 1. The enemy deals 0.3 damage and the player deals
        // 1.
        e.Health = 1; e.damage = .3f; e.enemyWrapper = e.transform; e.damageSprite = s.gameObject; e.player = p; e.zombieParts = new[] { s }; e.controller = r;
        // Every sprite field of both sides is the single sprite s.
        e.healthLine = e.stand = e.leftPreAttack = e.leftAttack = e.leftScar = e.rightPreAttack = e.rightAttack = e.rightScar = e.topPreAttack = e.topAttack = e.topScar1 = e.topScar2 = s;
        p.Health = 1; p.damage = 1; p.healthWrapper = p.transform; p.enemy = e; p.stars = r.Stars(1);
        p.attackBtn = p.leftBtn = p.centerBtn = p.rightBtn = p.healthLine = p.damageSprite = s;
        var a = r.On<Level048Button>("A");
        a.player = p;
        r.Play();
        Host.Wait(5);
        // After five seconds the enemy must have hurt the player. Then one tap on the attack
        // button and a single frame complete the level.
        Assert.True(p.Health < 1);
        a.Tap();
        Host.Frame();
        r.AssertCompleted();
    }

    [Fact]
    public void Level049()
    {
        var r = Room.Begin(49);
        var c = r.Add<Level049Controller>("C");
        c.itemWrapper = r.Add<Transform>("I"); c.cellsWrapper = r.Add<Transform>("W");
        // A grid of one row by two columns, with cells at local x 0 and 1.
        c.maxRows = 1; c.maxColumn = 2; c.controller = r;
        c.setka = c.label = c.cover = r.Sprite("S", 0);
        var i = new Level049Item[2];
        var l = new Level049Cell[2];
        for (int j = 0; j < 2; j++)
        {
            i[j] = c.itemWrapper.On<Level049Item>("i", 0, j);
            i[j].cellsController = c;
            (l[j] = c.cellsWrapper.Add<Level049Cell>("c")).transform.localPosition = V(j, 0);
        }
        // The valid items are crossed: cell 0 expects item 1 and cell 1 expects item 0.
        l[0].validItem = i[1]; l[1].validItem = i[0];
        c.cellsLine = l;
        r.Play();
        Host.Wait(1.5f);
        for (int j = 0; j < 3; j++) Host.Drag(i[0].gameObject, V(.3f, 0));
        // Three short drags of 0.3 units must not count as steps.
        Assert.Equal(0, c.steps);
        Host.Wait(1);
        // Item 0 starts at x 0 and is dragged to (1, 0), where cell 1, the cell that expects it,
        // is placed.
        Host.Drag(i[0].gameObject, V(1, 0));
        r.AssertCompleted();
    }

    [Fact]
    public void Level050()
    {
        var r = Room.Begin(50);
        var t = r.Star();
        var s = r.Sprite("S", 0);
        var kn = r.On<Entity>("Kn");
        var bt = r.On<Entity>("Bt", 0);
        var rg = r.On<Entity>("Rg");
        var hd = r.On<Entity>("Hd");
        var b = r.On<Level050Box>("B", 0);
        // The battery starts in the box with its collider off. The door's collider is also off,
        // and it is handed to the flap.
        b.knifeEntity = kn; b.batteryInBox = bt.GetComponent<SpriteRenderer>(); Off(bt); b.starBox = b.starKnife = t;
        var d = r.On<Level050Door>("D");
        var g = r.On<Level050Ring>("G", 0);
        Off(g);
        d.handleEntity = hd; d.ringEntity = rg; d.handle = s; d.ring = g.GetComponent<SpriteRenderer>(); d.starCircle = d.starHandle = d.starMetal = d.starDoorHandle = t;
        var f = r.On<Level050Flap>("F");
        f.batteryEntity = bt; f.batteryOn = f.closeDoor = f.openDoor = s; f.onTheRingMetal = Off(d); f.starBox = f.starController = f.starMetal = t;
        // The ring dial expects the value "12".
        g.validValue = "12"; g.controller = r; g.hideElements = new[] { s }; g.starDoorHandle = t;
        // One dial input presses the ring at (x, y), lets one frame run, then releases.
        void Dial(float x, float y)
        {
            Host.Press(g.gameObject, V(x, y));
            Host.Frame();
            Host.Release(g.gameObject);
        }
        r.Play();
        // Order of use: knife into the box, battery into the flap, then the handle on the door,
        // the ring, and the handle again.
        kn.Tap(); kn.Select(); b.Tap();
        Host.Wait(1.7f);
        bt.Tap(); bt.Select(); f.Tap();
        Host.Wait(1.9f);
        rg.Tap(); hd.Tap();
        hd.Select(); d.Tap();
        rg.Select(); d.Tap();
        Host.Wait(.9f);
        Assert.NotNull(hd);
        hd.Select(); d.Tap();
        Host.Wait(.9f);
        // Two dial inputs, first at (0, 1) and then at (−1, 0).
        Dial(0, 1); Dial(-1, 0);
        r.AssertCompleted();
    }

    [Fact]
    public void Level051()
    {
        var r = Room.Begin(51);
        var c = r.Add<Level051ButtonsController>("C");
        var t = r.Add<Transform>("T");
        // The right ball is parented under t, which is rotated −90° about z. The left ball is
        // parented directly under the room. Both balls have zero gravity.
        t.localEulerAngles = new Vector3(0, 0, -90);
        Transform B(Component p)
        {
            var b = p.Add<Level051Ball>("B", typeof(Rigidbody2D));
            b.GetComponent<Rigidbody2D>().gravityScale = 0; b.btnsController = c;
            return b.transform;
        }
        c.leftBall = B(r); c.rightBall = B(t); c.door = c.transform; c.controller = r; c.stars = r.Stars(1);
        r.Play();
        // Applies the tilt (x, y), then its opposite twice, then (x, y) again. Each reading is
        // held for 0.8 s, so one call takes 3.2 s.
        void Tilt(float x, float y)
        {
            foreach (int k in new[] { 1, -1, -1, 1 })
            {
                Input.acceleration = V(k * x, k * y);
                Host.Wait(.8f);
            }
        }
        // Four tilt patterns are used: straight up, the diagonal (1, 1), pure x, and downward y.
        Tilt(0, 1);
        Tilt(1, 1); Tilt(1, 0); Tilt(0, -1);
        Host.Wait(1.7f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level052()
    {
        var r = Room.Begin(52);
        var k = Pad<Level052Keyboard>(r, "12");
        k.target = r.Sprite(); k.star = r.Star();
        r.Play();
        k.Type("21");
        No(r);
        k.Type("12");
        r.AssertCompleted();
    }

    [Fact]
    public void Level053()
    {
        var r = Room.Begin(53);
        var t = r.Star();
        var h = r.On<Level053ShakePhone>("H");
        // The shake-phone object starts with its collider off and carries the key's Entity.
        Off(h);
        var e = h.gameObject.AddComponent<Entity>();
        h.starKey = t;
        var a = r.On<Level053Ambry>("A");
        a.keyEntity = e; a.starLock = t;
        var c = r.Add<Level053Cover>("C");
        c.topBounce = 2; c.bottomBounce = -1; c.starSlider = t;
        var d = r.On<Level053Disc>("D");
        d.dropedDisc = r.Sprite("Dd", 0); d.star6 = t;
        var k = Pad<Level053Keyboard>(r, "12");
        k.door = r.Add<Transform>("Dr"); k.starKeyboard = t;
        // Lying flat is set before Play. TiltSlowly must then leave the shake phone enabled.
        Input.acceleration = new Vector3(0, 0, -1);
        r.Play();
        Room.TiltSlowly();
        Assert.True(h.enabled);
        Shake();
        Host.Wait(.8f);
        h.Tap();
        // The ambry is tapped once before the key is selected, and again with the key selected.
        a.Tap();
        e.Select(); a.Tap();
        Host.Wait(.9f);
        // The cover is dragged to y 1.9, inside its bounce range of −1 to 2.
        Host.Drag(c.gameObject, V(0, 1.9f));
        Host.Drag(d.gameObject, V(1, 1));
        k.Type("12");
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level054()
    {
        var r = Room.Begin(54);
        var t = r.Star();
        var st = r.On<Level054Stick>("St");
        // The stick slides within −1 to 2 and carries a disabled Entity that combines with the
        // hammer head's Entity into the hammer.
        st.topBounce = 2; st.bottomBounce = -1; st.starStick = t;
        var se = st.gameObject.AddComponent<Entity>();
        se.enabled = false;
        var b = r.Add<Level054TillPhone>("B");
        b.transform.localPosition = V(1, 0);
        var h = r.On<Level054ShakePhone>("H");
        Off(h);
        var he = h.gameObject.AddComponent<Entity>();
        h.bag = b.transform; h.starHammerHead = t;
        var hm = r.Add<Entity>("Hm");
        hm.gameObject.SetActive(false);
        se.combineWith = he; se.combineResult = hm;
        var k = r.On<Entity>("K", 0);
        var o = r.On<Level054Hole>("O", 0);
        // The hole's collider is off and handed to the bag. The key's collider is also off.
        b.hole = Off(o); b.starKey = t;
        o.key = k.GetComponent<SpriteRenderer>(); Off(k); o.hammerEntity = hm;
        var l = r.On<Level054Lock>("L");
        l.controller = r; l.keyEntity = k; l.tip = r.Sprite(); l.starLock = l.starKey = t;
        Input.acceleration = new Vector3(0, 0, -1);
        r.Play();
        Room.TiltSlowly();
        Assert.True(h.enabled);
        Host.Drag(st.gameObject, V(0, 1.9f));
        Shake();
        // After the shake, a steady (−0.6, −0.8) tilt is held for 0.9 s before the hammer head is
        // tapped.
        Input.acceleration = V(-.6f, -.8f);
        Host.Wait(.9f);
        h.Tap();
        // The stick is combined by selecting it and then tapping the inventory cell that holds the
        // hammer head.
        se.Select(); Host.Tap(he.GetCell().gameObject);
        // The hole is tapped first with nothing usable selected, then with the hammer selected.
        o.Tap();
        hm.Select(); o.Tap();
        Host.Wait(1.6f);
        k.Tap(); k.Select(); l.Tap();
        Host.Wait(1.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level055()
    {
        var r = Room.Begin(55);
        var k = Pad<Level055Keyboard>(r, "12");
        k.tip = r.Sprite(); k.star = r.Star();
        r.Play();
        // Same check as level 52: the reversed code leaves the level uncompleted and the correct
        // one completes it.
        k.Type("21");
        No(r);
        k.Type("12");
        r.AssertCompleted();
    }
}
