/*
 * Tests for levels 32 to 43. Each test opens a room with Room.Begin, creates the level's objects
 * and wires their fields by hand, then starts it with Play, or with Load followed by Live. It then
 * drives input in the order the puzzle needs: taps, inventory selections, drags, accelerometer
 * values and timed waits. Each test ends with AssertCompleted. Some tests assert partway through
 * that a wrong or early step left the puzzle unchanged. The helpers Pad, Swipe and Part build
 * keypads, perform a drag followed by a pause, and build the sliding pieces of level 37.
 */
using UnityEngine;
using Xunit;

public class Levels032_043Tests
{
    /// <summary>
    /// Builds a keyboard of type T linked back to the room controller, with its password set to
    /// code. Keys receives all ten digits, so any all-digit code, right or wrong, can be entered
    /// later with Type.
    /// </summary>
    static T Pad<T>(LocationController r, string code) where T : Keyboard
    {
        var k = r.On<T>("Pad", 1, 0, 4);
        k.controller = r;
        k.password = code;
        k.Keys("0123456789");
        return k;
    }

    /// <summary>
    /// The drag target is relative to the object's current world position. The 0.4 s wait after
    /// each drag gives the result of one swipe time to play out before the next step reads
    /// positions or swipes again.
    /// </summary>
    static void Swipe(Component p, float x, float y)
    {
        Host.Drag(p.gameObject, p.transform.position + new Vector3(x, y));
        Host.Wait(.4f);
    }

    /// <summary>
    /// Adds the two border sprites A and B at mirrored offsets along the part's own axis. A
    /// horizontal part (h true) gives a = -0.27 and b = 0, so A sits at (-0.27, 0) and B at (0.27,
    /// 0). A vertical part gives a = 0 and b = 0.27, so A sits at (0, 0.27) and B at (0, -0.27).
    /// </summary>
    static Level037Part Part(Level037PartsController c, string n, bool h, float x, float y)
    {
        var p = c.On<Level037Part>(n, 1, x, y);
        p.isHorizontal = h;
        p.partsController = c;
        float a = h ? -.27f : 0, b = h ? 0 : .27f;
        p.borderPoints = new[] { p.Sprite("A", 1, a, b).transform, p.Sprite("B", 1, -a, -b).transform };
        return p;
    }

    [Fact]
    public void Level032()
    {
        var r = Room.Begin(32);
        var b = r.On<Entity>("Battery", 1, 1);
        // The battery's collider starts disabled and a Level032TillPhone is attached to the same
        // object. The test tilts the device and waits before it ever taps the battery.
        b.GetComponent<Collider2D>().enabled = false;
        b.gameObject.AddComponent<Level032TillPhone>().starBattery = r.Star();
        var l = r.On<Level032Light>("Lamp", 1, -2);
        l.batteryEntity = b;
        l.light = r.Sprite("Light", 0);
        l.cap = r.Sprite("Cap");
        l.starLight = r.Star();
        var k = Pad<Level032Keyboard>(r, "1234");
        k.btnController = k.GetComponent<Collider2D>();
        k.hiddeItems = new SpriteRenderer[0];
        k.starKeyboard = r.Star();
        r.Play();
        // This tilt is held for 1.5 s, and only after that is the battery tapped and picked up.
        Input.acceleration = new Vector3(.5f, -.8f);
        Host.Wait(1.5f);
        b.Tap();
        // The lamp is tapped once with nothing selected, and only then with the battery selected.
        l.Tap();
        b.Select();
        l.Tap();
        Host.Wait(1);
        k.Type("1234");
        r.AssertCompleted();
    }

    [Fact]
    public void Level033()
    {
        var r = Room.Begin(33);
        var c = r.Add<Level033PointController>();
        c.door = r.Sprite("Door").transform;
        c.controller = r;
        c.points = new SpriteRenderer[6];
        // Six point sprites are shared between the controller and the two buttons.
        for (int i = 0; i < 6; i++) c.points[i] = r.Sprite("P", 0);
        var bs = new Level033Button[2];
        for (int i = 0; i < 2; i++)
        {
            var b = bs[i] = r.On<Level033Button>("B" + i);
            b.movingLine = r.Add<Transform>("Line");
            // The range gives each button three consecutive points: button 0 gets points 0 to 2
            // and button 1 gets points 3 to 5.
            b.points = c.points[(3 * i)..(3 * i + 3)];
            b.pointController = c;
            b.star = r.Star();
        }
        c.leftBtn = bs[0].GetComponent<Collider2D>();
        c.rightBtn = bs[1].GetComponent<Collider2D>();
        r.Play();
        // One stop taps the button, holds for t seconds, taps it again and then pauses 0.4 s. The
        // value of t is the only thing that changes between calls.
        void Stop(Level033Button b, float t) { b.Tap(); Host.Wait(t); b.Tap(); Host.Wait(.4f); }
        Stop(bs[0], .1f);
        Stop(bs[0], .1f);
        // After two identical 0.1 s stops on the left button, every point except the first must
        // still be fully transparent.
        Assert.All(c.points[1..], p => Assert.Equal(0, p.color.a));
        Stop(bs[0], .2f);
        Stop(bs[0], .3f);
        // The right button is stopped three times, with holds of 0.1, 0.3 and 0.3 s.
        foreach (float t in new[] { .1f, .3f, .3f }) Stop(bs[1], t);
        Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level034()
    {
        var r = Room.Begin(34);
        var bu = r.On<Entity>("Bucket", 1, -2);
        var ru = r.On<Entity>("Rag", 1, 2);
        var k = r.On<Level034KeyEntity>("Key");
        // The key object carries a disabled Entity. The door is given this Entity as the key it
        // accepts.
        var ke = k.gameObject.AddComponent<Entity>();
        ke.enabled = false;
        k.bucket = bu;
        k.rub = ru;
        k.shit = r.Sprite("Dirt");
        k.starBuck = r.Star();
        k.starRag = r.Star();
        k.starKey = r.Star();
        var d = r.On<Level034Door>("Door", 1, 3);
        d.controller = r;
        d.keyEntity = ke;
        r.Play();
        bu.Tap();
        ru.Tap();
        ru.Select();
        // The rag is applied before the bucket. The assertion checks that the rag is still in its
        // inventory cell afterwards, so this out-of-order use did not consume it.
        k.Tap();
        Assert.NotNull(ru.GetCell());
        bu.Select();
        k.Tap();
        Host.Wait(.4f);
        ru.Select();
        k.Tap();
        Host.Wait(.6f);
        ke.Select();
        d.Tap();
        Host.Wait(.3f);
        // A second tap on the door 0.3 s after the key was used must return false.
        Assert.False(d.Tap());
        Host.Wait(.9f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level035()
    {
        var r = Room.Begin(35);
        var w = r.On<Level035Wheel>("Wheel");
        var k = Pad<Level035Keyboard>(r, "4711");
        k.btnController = k.GetComponent<Collider2D>();
        k.hiddeItems = new SpriteRenderer[0];
        k.stars = r.Stars(1);
        // The references are reassigned from Load and Live, and every later step uses the returned
        // objects rather than the ones configured above.
        r = r.Load(); w = w.Live(); k = k.Live();
        w.Tap();
        Input.acceleration = new Vector3(-.5f, -.7f);
        Host.Frame();
        // A single frame of the (-0.5, -0.7) tilt must leave the wheel's z angle between 324 and
        // 325 degrees.
        Assert.InRange(w.transform.eulerAngles.z, 324, 325);
        k.Type("1234");
        // A wrong code made of valid digits must leave level 35 uncompleted before the correct one
        // is typed.
        Assert.False(PreferencesManager.Instance.IsLevelCompleted(35));
        k.Type("4711");
        r.AssertCompleted();
    }

    [Fact]
    public void Level036()
    {
        var r = Room.Begin(36);
        var f = r.Add<Transform>("Field");
        // The field is placed 7.3 units up. The points and lines are created under it, so their
        // world positions move with it.
        f.localPosition = new Vector3(0, 7.3f);
        var c = r.Add<Level036PointController>();
        var p = c.points = new Level036Point[3];
        var l = c.lines = new Level036Line[2];
        // Three points at local x -1, 0 and 1, each linked to the shared controller.
        for (int i = 0; i < 3; i++) (p[i] = f.On<Level036Point>("P", 1, i - 1)).pointController = c;
        for (int i = 0; i < 2; i++)
        {
            l[i] = f.Add<Level036Line>("L", typeof(SpriteRenderer));
            // Line i joins point i and point i + 1, which chains the points as p0–p1–p2.
            l[i].hasPoints = new[] { p[i], p[i + 1] };
            l[i].boldLine = f.Sprite("Bold", 0);
        }
        p[0].connectionPoints = new[] { p[1] };
        p[1].connectionPoints = new[] { p[0], p[2] };
        p[2].connectionPoints = new[] { p[1] };
        p[0].connectionLines = new[] { l[0] };
        // The middle point touches both lines, while each end point touches only the line on its
        // side.
        p[1].connectionLines = l;
        p[2].connectionLines = new[] { l[1] };
        var h = c.hideBtn = r.On<Level036HideBtn>("Hide");
        // The hide button's collider starts disabled. The door and the hide button each hold the
        // other's collider.
        h.GetComponent<Collider2D>().enabled = false;
        var d = r.On<Level036Door>("Door");
        h.field = d.field = f;
        h.door = d.transform;
        h.doorBtn = d.GetComponent<Collider2D>();
        h.controller = r;
        d.hideBtn = h.GetComponent<Collider2D>();
        d.points = new[] { p[0].transform, p[1].transform };
        d.star = r.Star();
        r.Play();
        d.Tap();
        Host.Wait(1.1f);
        Host.Drag(p[0].gameObject, p[1].transform.position);
        Assert.False(l[0].isActive);
        Host.Drag(p[0].gameObject, p[2].transform.position);
        Host.Wait(3.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level037()
    {
        var r = Room.Begin(37);
        var c = r.Add<Level037PartsController>();
        c.transform.localPosition = new Vector3(0, 6);
        c.controller = r;
        c.door = r.Sprite("Door").transform;
        // The main horizontal part sits at the controller origin, and the vertical part V sits at
        // (0.81, 0.27) next to it.
        var m = Part(c, "MainPart", true, 0, 0);
        var v = Part(c, "V", false, .81f, .27f);
        c.parts = new[] { m, v };
        var b = r.On<Level037Button>("Button");
        b.partsController = c;
        b.star = r.Star();
        r.Play();
        b.Tap();
        Host.Wait(1.1f);
        Swipe(m, 1, 0);
        // A one-unit swipe right must leave the main part at x = 0. The same check is repeated
        // after V is swiped up and the main part is tapped.
        Assert.Equal(0, m.transform.position.x);
        Swipe(v, 0, 1);
        Host.Tap(m.gameObject, m.transform.position + new Vector3(.27f, 0));
        Host.Wait(.4f);
        Assert.Equal(0, m.transform.position.x);
        // Two quick drags of one unit, each with 0.1 as the extra argument, followed by a pause.
        for (int i = 0; i < 2; i++) Host.Drag(m.gameObject, m.transform.position + new Vector3(1, 0), .1f);
        Host.Wait(.4f);
        // The expected x of 1.08 equals four times the 0.27 border offset used by Part.
        Assert.Equal(1.08, m.transform.position.x, 3);
        for (int i = 0; i < 3; i++) Swipe(m, 1, 0);
        Host.Wait(2.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level038()
    {
        var r = Room.Begin(38);
        var bu = r.On<Entity>("Bucket", 1, -2);
        var ir = r.On<Entity>("Iron", 1, -1);
        var fo = r.On<Entity>("Forceps", 1, 1);
        var bi = r.On<Entity>("BucketIron");
        var bm = r.On<Entity>("BucketMetal");
        // The combination results BucketIron and BucketMetal start inactive. Bucket combined with
        // iron produces BucketIron.
        bi.gameObject.SetActive(false);
        bm.gameObject.SetActive(false);
        bu.combineWith = ir;
        bu.combineResult = bi;
        var f = r.On<Level038Bonfire>("Fire", 0);
        f.ironInBucket = r.Sprite("Iron", 0);
        f.metalInBucket = r.Sprite("Metal", 0);
        f.bucketWithIronEntity = bi;
        f.forcepsEntity = fo;
        f.bucketWithMetalEntity = bm;
        f.ironEntity = ir;
        f.buckEntity = bu;
        f.starBuck = r.Star();
        f.starForceps = r.Star();
        f.starIron = r.Star();
        f.starFire = r.Star();
        var m = r.On<Level038Form>("Form");
        var fe = m.gameObject.AddComponent<Entity>();
        fe.enabled = false;
        m.bucketWithMetalEntity = bm;
        m.formEntity = fe;
        m.metalInForm = r.Sprite("MetalInForm", 0);
        m.starForm = r.Star();
        var w = r.On<Level038Water>("Water");
        var k = r.Add<Entity>("Key", typeof(SpriteRenderer));
        w.formWithMetal = fe;
        w.keyEntity = k;
        w.steam = r.Add<ParticleSystem>();
        // The water and the form share a single star object.
        w.starWater = m.starWater = r.Star();
        var d = r.On<Level038Door>("Door");
        d.keyEntity = k;
        d.controller = r;
        r.Play();
        bu.Tap();
        ir.Tap();
        fo.Tap();
        // Selecting the bucket and then the iron combines them. The combined BucketIron is then
        // selected and used on the fire.
        bu.Select();
        ir.Select();
        bi.Select();
        f.Tap();
        Host.Wait(.6f);
        fo.Select();
        f.Tap();
        Host.Wait(3.6f);
        // After the forceps are used on the fire and 3.6 s pass, the forceps must still occupy an
        // inventory cell.
        Assert.NotNull(fo.GetCell());
        f.Tap();
        Host.Wait(.6f);
        bm.Select();
        m.Tap();
        Host.Wait(1.1f);
        fe.Select();
        w.Tap();
        Host.Wait(.4f);
        k.Select();
        d.Tap();
        Host.Wait(.9f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level039()
    {
        var r = Room.Begin(39);
        var t = r.Add<Level039Table>("Table", typeof(Animator));
        var a = t.GetComponent<Animator>();
        a.enabled = false;
        // The table's Animator is disabled. The CompleteAnimation event is attached at time 0 to
        // each of the three thimble clips.
        foreach (var s in new[] { "Thimbles", "Thimbles1", "Thimbles2" }) Host.AddAnimationEvent(a, s, 0, "CompleteAnimation");
        var k = t.keyController = r.On<Level039Key>("Key");
        var ke = k.key = k.gameObject.AddComponent<Entity>();
        ke.enabled = false;
        k.tableController = t;
        k.stars = r.Stars(1);
        k.thimbles = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // The three cups sit at x -1.05, -0.15 and 0.75, that is i × 0.9 − 1.05.
            var u = r.On<Level039Cup>("Cup", 1, i * .9f - 1.05f);
            u.keyController = k;
            k.thimbles[i] = u.transform;
        }
        var d = r.On<Level039Door>("Door", 1, 3);
        d.controller = r;
        d.keyEntity = ke;
        r = r.Load(); k = k.Live(); ke = ke.Live(); d = d.Live();
        // Each round taps the key, waits, then picks one cup. The cups are picked in the order 1,
        // 0, 1, 2.
        foreach (int i in new[] { 1, 0, 1, 2 })
        {
            k.Tap();
            Host.Wait(1.1f);
            k.thimbles[i].Tap();
            Host.Wait(1.6f);
        }
        ke.Select();
        d.Tap();
        Host.Wait(1.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level040()
    {
        var r = Room.Begin(40);
        var p = r.Add<Level040Power>("Bar", typeof(SpriteRenderer));
        // The power bar starts with zero y scale. The target is placed at (0, 1.2, −2).
        p.transform.localScale = new Vector3(1, 0, 1);
        var t = r.Add<Level040Target>("Target", typeof(SpriteRenderer), typeof(AudioSource));
        t.transform.localPosition = new Vector3(0, 1.2f, -2);
        t.star = r.Star();
        var b = r.On<Level040Ball>("Ball");
        b.powerController = p;
        b.targets = new[] { t };
        b.powerWrapper = p.transform;
        b.controller = r;
        b.starBall = r.Star();
        r.Play();
        Host.Drag(b.gameObject, new Vector3(0, -.3f));
        b.Tap();
        Host.Wait(3.2f);
        // Tapping immediately after the drag must not crash the target, even after 3.2 s.
        Assert.False(t.IsCrash);
        Host.Drag(b.gameObject, new Vector3(0, -.3f));
        // The second attempt waits 0.25 s between the drag and the tap, and that attempt completes
        // the level.
        Host.Wait(.25f);
        b.Tap();
        Host.Wait(1.5f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level041()
    {
        var r = Room.Begin(41);
        var c = r.Add<Level041RoundsController>();
        c.rounds = new Level041Round[3];
        for (int i = 0; i < 3; i++)
        {
            var o = c.rounds[i] = r.On<Level041Round>("Round", .1f, i);
            o.roundsController = c;
            o.star = r.Star();
        }
        c.controller = r;
        c.door = r.Sprite("Door").transform;
        c.redLine = r.Sprite("RedLine");
        r.Play();
        c.rounds[0].Tap();
        // A second tap on the same round right after the first must return false.
        Assert.False(c.rounds[0].Tap());
        foreach (var o in c.rounds) o.Tap();
        // While waiting 2.3 s after every round is tapped, the log must contain exactly one
        // OpeningShutters sound entry.
        Assert.Single(Room.Logged(() => Host.Wait(2.3f)), "sound: OpeningShutters");
        r.AssertCompleted();
    }

    [Fact]
    public void Level042()
    {
        var r = Room.Begin(42);
        var b = r.On<Level042Button>("Button", 1, 3);
        // The button, key and door colliders all start disabled. The button object also carries
        // the Level042ShakePhone.
        b.GetComponent<Collider2D>().enabled = false;
        b.fan = r.Add<Animator>("Fan");
        b.fan.enabled = false;
        b.starButton = r.Star();
        var s = b.gameObject.AddComponent<Level042ShakePhone>();
        s.rightCover = r.Sprite("Cover", 0, -3);
        s.starButton = b.starButton;
        var k = r.On<Entity>("Key", 0);
        k.GetComponent<Collider2D>().enabled = false;
        var d = r.On<Level042Door>("Door");
        d.GetComponent<Collider2D>().enabled = false;
        d.keyEntity = k;
        d.controller = r;
        r.Sprite("Floor", 1, 0, -2.5f);
        var l = r.On<Level042Ball>("Ball", 1, .1f, -1.5f);
        // The ball is given a Rigidbody2D with half gravity, and a floor sprite is placed 2.5
        // units down.
        l.gameObject.AddComponent<Rigidbody2D>().gravityScale = .5f;
        l.shadow = r.Add<Transform>("Shadow");
        l.fanPowerButton = b;
        l.brokenBall = r.Sprite("Broken", 0, -3, -2);
        l.key = k.GetComponent<SpriteRenderer>();
        l.door = d.GetComponent<Collider2D>();
        l.starKey = r.Star();
        // The z acceleration is set before Load, so the level starts from this reading.
        Input.acceleration = new Vector3(0, 0, -1);
        r = r.Load(); b = b.Live(); k = k.Live(); d = d.Live(); s = s.Live();
        Room.TiltSlowly();
        Assert.True(s.enabled);
        // A one-frame spike of z = 2 follows, then the acceleration drops to zero.
        Input.acceleration = new Vector3(0, 0, 2);
        Host.Frame();
        Input.acceleration = Vector3.zero;
        Host.Wait(.6f);
        b.Tap();
        Host.Wait(1.5f);
        b.Tap();
        Host.Wait(3.5f);
        // The door is tapped once before the key is picked up, and again with the key selected.
        d.Tap();
        k.Tap();
        k.Select();
        d.Tap();
        Host.Wait(1.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level043()
    {
        var r = Room.Begin(43);
        var p = r.Add<Transform>("Panel");
        // The panel that holds the item and its slot sits 6 units to the right.
        p.localPosition = new Vector3(6, 0);
        var f = r.On<Level043Field>("Field", 1, 0, -3);
        var k = Pad<Level043Keyboard>(r, "2580");
        f.field = p;
        f.keyboard = k.GetComponent<Collider2D>();
        f.starFragments = r.Star();
        k.fragments = f.GetComponent<Collider2D>();
        k.door = r.Sprite("Door").transform;
        k.starKeyboard = r.Star();
        var i = p.On<Level043Item>("Item", 1, -1, -1);
        i.puzzlePart = p.Sprite("Slot", 0, 1, 1).transform;
        i.fieldController = f;
        var h = p.On<Level043HideFieldButton>("Hide", 1, 2, 2);
        h.fieldController = f;
        r.Play();
        f.Tap();
        Host.Wait(1.1f);
        Host.Drag(i.gameObject, Vector3.zero);
        // Dropping the item at the origin, away from its slot, must leave it active.
        Assert.True(i.gameObject.activeSelf);
        // The item is then dragged onto its slot's world position before the field is hidden and
        // the code is typed.
        Host.Drag(i.gameObject, i.puzzlePart.position);
        h.Tap();
        Host.Wait(1.1f);
        k.Type("2580");
        Host.Wait(1.1f);
        r.AssertCompleted();
    }
}
