/*
 * Plays levels 68 to 79 through from start to finish under xUnit. Each test builds a level from a
 * Room, attaches that level's components and fills in their fields: entities, sprites, the room as
 * controller, and a single star object s reused for every star field. It then starts the room with
 * Play, or with Load followed by Live lookups, and replays a solution made of taps, selections,
 * drags, acceleration changes and waits. It ends with AssertCompleted. Most tests also try one
 * premature or wrong move partway through and assert that it was refused or left a component
 * enabled. The waits between steps give timed effects room to run before the next input arrives.
 */
using System;
using UnityEngine;
using Xunit;

public class Levels068_079Tests
{
    /// <summary>
    /// Writes an x acceleration of 2 and advances one frame; levels 70, 71 and 72 call this where
    /// their solution needs a shake. The value is not reset, so later frames still read it.
    /// </summary>
    static void Shake()
    {
        Input.acceleration = new Vector3(2, 0, 0);
        Host.Frame();
    }

    [Fact]
    public void Level068()
    {
        var r = Room.Begin(68); var s = r.Star();
        var ce = r.On<Entity>("ChainItem", 1, -3, -2);
        var k = r.Item("Key", 1, 2, -2);
        var c = r.On<Level068Chain>("Hook", 1, 0, 2);
        var wc = c.Sprite("WeightOn", 0, 0, -2);
        c.chain = c.Sprite("Chain", 0); c.weight = wc.transform; c.safe = r.Sprite("Safe", 1, 1, .27f).transform;
        c.closedSafeDoor = r.Sprite("Closed"); c.openedSafeDoor = r.Sprite("Open", 0);
        c.keyEntity = k.GetComponent<Collider2D>(); c.chainEntity = ce; c.starChain = c.starChainOnTop = s;
        var w = r.On<Level068Weight>("Weight", 1, -2, -1);
        w.weightOnChain = wc; w.chain = c; w.starWeight = s;
        var l = r.On<Level068Lock>("Lock", 1, 3);
        l.hideElements = new[] { c.closedSafeDoor }; l.keyEntity = k; l.controller = r; l.starLock = l.starKey = s;
        r.Play();
        // The weight is dragged onto its spot before the chain is hung, so the hung weight sprite
        // must keep alpha 0.
        Host.Drag(w.gameObject, wc.transform.position);
        Assert.Equal(0, wc.color.a);
        ce.Tap(); ce.Select(); c.Tap(); Host.Wait(0.6f);
        Host.Drag(w.gameObject, wc.transform.position); Host.Wait(0.4f);
        // Raises x acceleration one frame at a time over 15 steps, from .075 at i = 1 to 1.125 at
        // i = 15. This is a gradual tilt rather than one jump.
        for (int i = 1; i < 16; i++) { Input.acceleration = new Vector3(i * .075f, 0, 0); Host.Frame(); }
        Host.Wait(0.6f);
        k.Tap(); k.Select(); l.Tap(); Host.Wait(0.3f);
        // Once the key has been used on the lock, a repeat tap on the lock must return false.
        Assert.False(l.Tap());
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level069()
    {
        var r = Room.Begin(69); var s = r.Star();
        var h = r.On<Entity>("Hammer", 1, -3, 2);
        var rod = r.Add<Entity>("Rod");
        var bag = r.Item("Bag", 0, 2, 2);
        var k = r.Item("Key", 0, 3, 2);
        var he = r.On<Level069Hemlet>("Helmet", 1, -2);
        he.hammer = h; he.rogEntity = rod; he.starHammer = he.starHemlet = s;
        var ho = r.On<Level069Hole>("Hole", 0);
        ho.rogEntity = rod; ho.water = r.Sprite(null, 0); ho.splatWater = r.Sprite(null, 0); ho.bag = r.Sprite();
        ho.bagWithWater = bag.GetComponent<SpriteRenderer>(); ho.starHole = ho.starWater = s;
        var f = r.On<Level069Flame>("Flame", 0, 2);
        f.bagWithWaterEntity = bag; f.key = k.GetComponent<SpriteRenderer>(); f.bagWithWater = r.Sprite(null, 0);
        f.waterSplat = r.Sprite(null, 0); f.steam = r.Add<ParticleSystem>(); f.starKey = s;
        var a = r.On<Level069Lock>("LockA", 1, 3); var b = r.On<Level069Lock>("LockB", 1, 3, -1);
        // The two locks name each other as nextLock, forming a cycle; the solution taps a first,
        // then b.
        a.nextLock = b; b.nextLock = a;
        foreach (var x in new[] { a, b }) { x.keyEntity = k; x.locker = r.Sprite(); x.controller = r; x.star = s; }
        r.Play();
        // The hammer is used on the hole before the helmet step. The later assertion that the hole
        // component is still enabled checks that this did not finish the hole.
        h.Tap(); h.Select(); ho.Tap();
        he.Tap(); Host.Wait(0.3f);
        // A second tap on the helmet must be refused.
        Assert.False(he.Tap());
        Host.Wait(1);
        Assert.True(ho.enabled);
        // The rod was made with Add rather than On, so it is selected without a tap. The 4.2
        // second wait covers the hole's sequence before the bag is used.
        rod.Select(); ho.Tap(); Host.Wait(4.2f);
        bag.Tap(); bag.Select(); f.Tap(); Host.Wait(1.2f);
        k.Tap(); k.Select(); a.Tap(); Host.Wait(1.4f); b.Tap(); Host.Wait(0.9f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level070()
    {
        var r = Room.Begin(70); var s = r.Star();
        var k = r.Add<Entity>("Key", typeof(SpriteRenderer));
        var rc = r.Add<Level070RobotController>("Robot");
        rc.hand = r.Sprite(); rc.handWithKey = r.Sprite(null, 0); rc.key = k.GetComponent<SpriteRenderer>();
        var p = r.On<Level070Part>("Arm", 1, -2);
        var ft = r.Off("left_foot_from_bag", 0, 2).gameObject.AddComponent<Level070Part>();
        rc.parts = new[] { p, ft };
        foreach (var x in rc.parts) { x.robotPart = r.Sprite(null, 0); x.robot = rc; x.star = s; }
        // The shake-phone component sits on the Bag object; its footPart is the sprite of the foot
        // part built just above, so a shake is what makes that part usable.
        var sp = r.Add<Level070ShakePhone>("Bag");
        sp.cover = r.Sprite(null, 0); sp.backet = r.Sprite(null, 0); sp.footPart = ft.GetComponent<SpriteRenderer>();
        sp.starBuck = sp.starPart = s;
        var d = r.On<Level070Door>("Door", 1, 3);
        d.keyEntity = k; d.controller = r;
        r.Play();
        p.Tap();
        // Before any shake, the foot part must refuse a tap.
        Assert.False(ft.Tap());
        Shake(); Host.Wait(0.6f);
        ft.Tap(); Host.Wait(3.2f);
        // The key is created with Add and given to the robot, and it is selected here without
        // first being tapped.
        k.Select(); d.Tap(); Host.Wait(2);
        r.AssertCompleted();
    }

    [Fact]
    public void Level071()
    {
        var r = Room.Begin(71); var s = r.Star();
        var sm = r.On<Level071Smail>("Smile", 1, 0, 1);
        sm.topBounce = 1; sm.starSmile = s;
        var fe = r.On<Entity>("Fan", 1, -3);
        var f = r.On<Level071Fan>("FanSpot", 1, -2, -2);
        f.fanEntity = fe; f.fanOnFloor = r.Sprite(null, 0); f.flowerRed = r.Sprite(null, 0); f.starFan = f.starFanOnFloor = s;
        var sp = r.On<Level071ShakePhone>("Paint", 1, 2, 2);
        sp.dropPaint = r.Sprite(null, 0); sp.paintOnFloor = r.Sprite(null, 0); sp.blueCar = r.Sprite(); sp.greenCar = r.Sprite(null, 0);
        sp.starPaint = s;
        var bc = r.Add<Level071ButtonsController>("Shutter");
        var B = bc.buttons = new Level071Button[2]; bc.controller = r;
        // Button i gets validColor i + 1, so B0 expects 1 and B1 expects 2.
        for (int i = 0; i < 2; i++) { var b = B[i] = r.On<Level071Button>("B" + i, 1, i, -3); b.validColor = i + 1; b.btnController = bc; b.star = s; }
        // Acceleration is set before Play, and Room.TiltSlowly then changes it. Afterwards the
        // paint shake-phone must still be enabled.
        Input.acceleration = new Vector3(0, 0, -1);
        r.Play();
        Room.TiltSlowly();
        Assert.True(sp.enabled);
        Host.Drag(sm.gameObject, Vector3.zero);
        fe.Tap(); fe.Select(); f.Tap();
        Shake();
        // Seven taps: i from 0 to 4 hits B0 five times, and i = 5 and 6 hit B1 twice.
        for (int i = 0; i < 7; i++) B[i < 5 ? 0 : 1].Tap();
        Host.Wait(1.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level072()
    {
        var r = Room.Begin(72); var s = r.Star();
        var cl = r.On<Entity>("Clock", 1, -3);
        var cu = r.Item("Cutter", 0, -2, 1); var kn = r.Item("Knife", 0, -1, 1);
        // The laser is the combine result of clock plus cutter, so it starts inactive.
        var la = r.Add<Entity>("Laser"); la.gameObject.SetActive(false);
        cl.combineWith = cu; cl.combineResult = la;
        var sp = r.On<Level072ShakePhone>("Box", 1, -2, 2);
        sp.cuter = cu.GetComponent<SpriteRenderer>(); sp.knife = kn.GetComponent<SpriteRenderer>(); sp.boxOnFloor = r.Sprite(null, 0);
        sp.clockEntity = cl; sp.starKnife = sp.starCuter = sp.starBox = sp.starClock = s;
        var c = r.On<Level072Chain>("Chain", 1, 2);
        c.cuterWithLaser = la; c.dust = c.alienDust = r.Add<ParticleSystem>(); c.door = r.Sprite(); c.alien = r.Sprite();
        c.controller = r; c.starChain = s;
        Input.acceleration = new Vector3(0, 0, -1);
        r.Play();
        Room.TiltSlowly();
        Assert.True(sp.enabled);
        cl.Tap(); Shake(); Host.Wait(0.7f);
        cu.Tap(); cu.Select(); c.Tap(); Host.Wait(1);
        // The cutter alone on the chain must not finish it, so the chain component stays enabled.
        Assert.True(c.enabled);
        cl.Select(); la.Select(); c.Tap(); Host.Wait(0.3f);
        // Room.Logged collects the log lines written during the action. Assert.Single requires
        // exactly one of them to equal "sound: Electricity". The 13 second wait covers the chain's
        // ending.
        var heard = Room.Logged(() => { c.Tap(); Host.Wait(13); });
        Assert.Single(heard, "sound: Electricity");
        r.AssertCompleted();
    }

    [Fact]
    public void Level073()
    {
        var r = Room.Begin(73); var s = r.Star();
        var bt = r.Item("Battery", 1, -2, 2);
        var t = r.Add<Level073TillPhone>("Phone"); t.starBtn = s;
        var b = t.On<Level073Button>("Button", 1, 1);
        b.cap = r.Add<Transform>("Cap"); b.battary = bt.GetComponent<Collider2D>(); b.tillController = t;
        var d = r.On<Level073Drone>("Drone", 1, 2);
        d.battaryEntity = bt; d.openedDrone = r.Sprite(null, 0); d.battaryInDrone = r.Sprite(null, 0); d.title = r.Sprite(null, 0);
        d.starBattary = d.starScreen = s;
        var kb = r.On<Level073Keyboard>("Pad", 1, 0, -2);
        // The keypad gets password "12" and keys for both digits; Type later enters them.
        kb.door = r.Add<Transform>("Door"); kb.starKeyboard = s; kb.controller = r; kb.password = "12"; kb.Keys("12");
        r.Play();
        // A one-frame x tilt of 0.5 is applied before the button is tapped.
        Input.acceleration = new Vector3(0.5f, 0, 0); Host.Frame();
        b.Tap(); Host.Wait(0.6f);
        // The battery is only tapped, not selected, during the three drone taps. It is then
        // selected and used on the drone.
        bt.Tap(); d.Tap(); d.Tap(); d.Tap();
        bt.Select(); d.Tap(); Host.Wait(0.9f); d.Tap();
        kb.Type("12"); Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level074()
    {
        var r = Room.Begin(74); var s = r.Star();
        var h = r.Add<Level074Hit>("Hit");
        var ax = r.On<Entity>("Axe", 1, -3, 2);
        var k = r.Item("Key", 0, 3, 2);
        h.axeEntity = ax; h.key = k.GetComponent<SpriteRenderer>(); h.starAxe = h.starKey = s;
        // The ground is stretched to 20 units wide, and the stump is squashed to 0.4 height just
        // above it.
        r.Sprite("Ground", 1, 0, -1.3f).transform.localScale = new Vector3(20, 1, 1);
        var st = r.Sprite("Stump", 1, 0, -.3f).transform;
        st.localScale = new Vector3(1, .4f, 1);
        var L = new Level074Log[4];
        for (int i = 0; i < 4; i++)
        {
            var l = L[i] = r.On<Level074Log>("Log" + i, 1, -1 - i, -.7f);
            l.transform.localScale = new Vector3(1, .2f, 1);
            // Each log gets a Rigidbody2D. Its two halves come from Half and start kinematic.
            l.gameObject.AddComponent<Rigidbody2D>();
            l.stump = st; l.star = s; l.halfController = l.Add<Level074LogHalf>();
            l.halfController.halfs = new[] { Half(l), Half(l) };
        }
        h.logs = Array.ConvertAll(L, l => l.transform);
        var d = r.On<Level074Door>("Door", 1, 3);
        d.keyEntity = k; d.controller = r;
        // This level starts with Load instead of Play. Load returns a room, and every handle used
        // afterwards is replaced by its Live counterpart before use.
        r = r.Load(); ax = ax.Live(); k = k.Live(); d = d.Live(); st = st.Live(); L = Array.ConvertAll(L, l => l.Live());
        ax.Tap(); ax.Select();
        for (int i = 0; i < 4; i++)
        {
            // Only the first log is swiped at x = .5; the rest are swiped at x = 0. Each swipe
            // presses at y = 1 on the stump and releases at y = -1.
            float x = i == 0 ? .5f : 0;
            Host.Drag(L[i].gameObject, new Vector3(0, .1f)); Host.Wait(.5f);
            Host.Press(st.gameObject, new Vector3(x, 1)); Host.Frame();
            Host.Release(st.gameObject, new Vector3(x, -1)); Host.Frame();
        }
        // The off-centre swipe on log 0 must leave that log's component enabled.
        Assert.True(L[0].enabled);
        Host.Wait(0.6f);
        k.Tap(); k.Select(); d.Tap(); Host.Wait(0.3f);
        Assert.False(d.Tap());
        Host.Wait(0.9f);
        r.AssertCompleted();
    }

    /// <summary>
    /// Creates a child of p through Off and gives it a Rigidbody2D with isKinematic set, so the
    /// half is not moved by physics while it stays kinematic.
    /// </summary>
    static Rigidbody2D Half(Component p)
    {
        var b = p.Off("Half").gameObject.AddComponent<Rigidbody2D>();
        b.isKinematic = true;
        return b;
    }

    [Fact]
    public void Level075()
    {
        var r = Room.Begin(75); var s = r.Star();
        var m = r.Item("Loup");
        var p = new Entity[3];
        for (int i = 0; i < 3; i++) p[i] = r.On<Entity>("Part" + i, 1, i - 3);
        var lo = r.On<Level075Loup>("Spot", 1, 0, 2);
        lo.part = p[0]; lo.part1 = p[1]; lo.part2 = p[2];
        lo.loupPart = r.Sprite(null, 0); lo.loupPart1 = r.Sprite(null, 0); lo.loupPart2 = r.Sprite(null, 0);
        // The spot has four star slots, all filled with the shared star.
        lo.loupEntity = m.GetComponent<SpriteRenderer>(); lo.stars = new[] { s, s, s, s };
        var t = r.On<Level075Tip>("Tip", 0, 2);
        t.loupEntity = m; t.starTip = s;
        var kb = r.On<Level075Keyboard>("Pad", 1, 0, -2);
        kb.starKeyboard = s; kb.controller = r; kb.password = "12"; kb.Keys("12");
        r.Play();
        foreach (var e in p) e.Tap();
        // Part 0 alone on the tip must not finish it, so the tip component stays enabled.
        p[0].Select(); t.Tap();
        Assert.True(t.enabled);
        // Part 0 is still selected from the tip attempt, so the first tap on the spot uses it.
        // Parts 1 and 2 follow in order.
        lo.Tap(); p[1].Select(); lo.Tap(); p[2].Select(); lo.Tap(); Host.Wait(2);
        m.Select(); t.Tap(); kb.Type("12");
        r.AssertCompleted();
    }

    [Fact]
    public void Level076()
    {
        var r = Room.Begin(76); var s = r.Star();
        var vc = r.Add<Level076ValveController>("Platform");
        var k = vc.Item("Key");
        vc.key = k.GetComponent<SpriteRenderer>(); vc.starKey = s;
        var V = vc.valves = new Level076Valve[3];
        // Every valve gets the same force array {0, 1, .5, 0}.
        for (int i = 0; i < 3; i++) { var v = V[i] = r.On<Level076Valve>("V" + i, 1, i - 1, -3); v.force = new[] { 0, 1, .5f, 0 }; v.valvesController = vc; v.star = s; }
        var d = r.On<Level076Door>("Door", 1, 3);
        d.keyEntity = k; d.controller = r; d.door = d.transform;
        r.Play();
        // One tap on each valve is not enough: the key refuses a tap until V2 is tapped a second
        // time.
        foreach (var v in V) { v.Tap(); Host.Wait(0.6f); }
        Assert.False(k.Tap());
        V[2].Tap(); Host.Wait(0.6f);
        k.Tap(); k.Select(); d.Tap(); Host.Wait(3);
        r.AssertCompleted();
    }

    [Fact]
    public void Level077()
    {
        var r = Room.Begin(77); var s = r.Star();
        var hm = r.On<Entity>("Hammer", 1, -3, 2);
        var k = r.Item("Card", 0, 1);
        var g = r.On<Level077ButtonsController>("Gnome", 0);
        // The gnome's collider starts disabled, and the hammer is used on it only after the
        // buttons.
        g.GetComponent<Collider2D>().enabled = false;
        g.gnome = g.GetComponent<SpriteRenderer>(); g.effect = r.Sprite(null, 0); g.pieces = r.Sprite(null, 0);
        g.key = k.GetComponent<SpriteRenderer>(); g.hammerEntity = hm; g.starGnome = g.starKey = g.starHammer = s;
        var B = g.buttons = new Level077Button[2];
        for (int i = 0; i < 2; i++) { var b = B[i] = r.On<Level077Button>("B" + i, 1, i - 1, -3); b.arrow = b.Add<Transform>("Arrow"); b.btnController = g; b.star = s; }
        var l = r.On<Level077Lock>("Lock", 1, 3);
        l.controller = r; l.cardEntity = k; l.codeLock = l.transform; l.door = r.Add<Transform>("Door"); l.starLock = s;
        r.Play();
        hm.Tap();
        // A full press and release on B0 must leave it enabled. The solving input is then B0
        // pressed and B1 pressed, with no releases.
        Host.Press(B[0].gameObject); Host.Release(B[0].gameObject);
        Assert.True(B[0].enabled);
        Host.Press(B[0].gameObject); Host.Press(B[1].gameObject); Host.Wait(1.6f);
        hm.Select(); g.Tap(); Host.Wait(1.7f);
        k.Tap(); k.Select(); l.Tap(); Host.Wait(3.7f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level078()
    {
        var r = Room.Begin(78); var s = r.Star();
        var sc = r.On<Level078Scroll>("Scroll", 1, 2, 2);
        // The scroll's collider starts disabled, and the deer holds that collider. The deer is
        // therefore tapped 0.7 seconds before the scroll.
        sc.GetComponent<Collider2D>().enabled = false; sc.scroll = r.Sprite(null, 0); sc.starDeer = s;
        var de = r.On<Level078DeerUp>("Deer");
        de.showElements = new[] { r.Sprite(null, 0) }; de.scroll = sc.GetComponent<Collider2D>();
        var rc = r.Add<Level078RingController>("Rings"); rc.controller = r;
        var R = rc.rings = new Level078Ring[2];
        for (int i = 0; i < 2; i++) { var g = R[i] = r.On<Level078Ring>("R" + i, 1, i, -2); g.validState = i + 1; g.ringController = rc; g.star = s; }
        r.Play();
        de.Tap(); Host.Wait(0.7f); sc.Tap();
        for (int i = 0; i < 7; i++) R[i < 5 ? 0 : 1].Tap();
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level079()
    {
        var r = Room.Begin(79); var s = r.Star();
        var bw = r.On<Entity>("Bow", 1, -3, 2); var ar = r.On<Entity>("Arrow", 1, -2, 2);
        // The bow with arrow is the combine result of bow plus arrow, so it starts inactive.
        var res = r.Add<Entity>("BowWithArrow"); res.gameObject.SetActive(false);
        bw.combineWith = ar; bw.combineResult = res;
        var m = r.Add<Animator>("Main", typeof(Level079Sound));
        // The disabled animator is set to "End". Host adds an event at 0.2 seconds that calls
        // PlaySound with a clip of 4410 samples at 44100 Hz, which is 0.1 seconds of mono audio.
        // It adds another at 0.5 seconds that calls OpenDoor. Both events target the Level079Sound
        // on the same object.
        m.enabled = false; m.Play("End"); Host.AddAnimationEvent(m, "End", 0.5f, "OpenDoor");
        Host.AddAnimationEvent(m, "End", 0.2f, "PlaySound", AudioClip.Create("Bowstring", 4410, 1, 44100, false));
        m.GetComponent<Level079Sound>().controller = r;
        var h = r.Off("Hand", 0, 2).gameObject.AddComponent<Level079Hand>();
        h.gameObject.AddComponent<Animator>().enabled = false;
        h.arrow = r.Sprite(null, 0); h.mainAnimator = m; h.starHand = s;
        var b = r.On<Level079Barrel>("Barrel");
        b.bowResultEntity = res; b.bowEntity = bw; b.arrowEntity = ar; b.bow = r.Sprite(null, 0); b.arrow = h.arrow;
        b.hand = h.GetComponent<SpriteRenderer>(); b.starBow = b.starArrow = b.starBarrel = b.starHand = s;
        r = r.Load(); bw = bw.Live(); ar = ar.Live(); res = res.Live(); b = b.Live(); h = h.Live();
        string heard = "";
        // Every log line is appended to heard until the handler is removed after the final wait.
        Application.LogCallback onLog = (text, stack, type) => heard += text + "\n";
        Application.logMessageReceived += onLog;
        bw.Tap(); ar.Tap(); bw.Select(); b.Tap();
        // The bow alone on the barrel must leave the barrel component enabled.
        Assert.True(b.enabled);
        ar.Select(); res.Select(); b.Tap(); Host.Wait(2);
        // Eleven taps on the hand, 0.1 seconds apart.
        for (int i = 0; i < 11; i++) { h.Tap(); Host.Wait(0.1f); }
        Host.Wait(1);
        Application.logMessageReceived -= onLog;
        Assert.Contains("sound: Bowstring", heard);
        r.AssertCompleted();
    }
}
