/*
 * Plays levels 8 to 19 from start to completion, one test per level. Each test builds the level's
 * objects with the Room helpers (Item, Star, Stars, Sprite, On, Add) and assigns the level script
 * fields by hand, and only then calls Play. It then walks the intended solution with taps, Select,
 * drags, presses, tilt set through Input.acceleration and Host.Wait. It ends with AssertCompleted.
 * Asserts along the way check that a step taken too early or with the wrong item changes nothing.
 * Lever is a helper that builds one of the two level 19 levers.
 */
using UnityEngine;
using Xunit;

public class Levels008_019Tests
{
    [Fact]
    public void Level008()
    {
        var r = Room.Begin(8);
        var k = r.Item("Key");
        var s = r.Star();
        var h = r.On<Level008Head>("Head");
        // The head gets the key's renderer, an inactive "Open" sprite and the one star it shares
        // with the door.
        h.key = k.GetComponent<SpriteRenderer>(); h.head = r.Sprite("Open", 0); h.stars = new[] { s };
        var d = r.On<Level008Door>("Door", 1, 3);
        d.keyEntity = k; d.controller = r; d.star = s;
        r.Play();
        // The door is tapped before the key is found and is expected to do nothing. The head is
        // tapped and given 0.6 s before the key is picked up, selected and used on the door, which
        // finishes after 1 s.
        d.Tap();
        h.Tap(); Host.Wait(0.6f);
        k.Tap(); k.Select(); d.Tap(); Host.Wait(1);
        r.AssertCompleted();
    }

    [Fact]
    public void Level009()
    {
        var r = Room.Begin(9);
        var k = r.Item("Handle", 1, 2);
        var i = r.On<Level009Ice>("Ice");
        // The ice gets the handle's Collider2D rather than its Entity, while the socket gets the
        // Entity it accepts.
        i.handleEntity = k.GetComponent<Collider2D>(); i.starIce = r.Star();
        var s = r.On<Level009Handle>("Socket", 0, 3);
        s.handleEntity = k; s.controller = r; s.starHandle = r.Star();
        r.Play();
        // Tapping the socket without the handle must leave its sprite unflipped.
        s.Tap();
        Assert.False(s.GetComponent<SpriteRenderer>().flipY);
        // The ice is held for 2.1 s before release. Only then is the handle picked up and used on
        // the socket, and the socket is tapped again 0.6 s later to finish.
        Host.Press(i.gameObject); Host.Wait(2.1f); Host.Release(i.gameObject);
        k.Tap(); k.Select(); s.Tap(); Host.Wait(0.6f); s.Tap();
        r.AssertCompleted();
    }

    [Fact]
    public void Level010()
    {
        var r = Room.Begin(10);
        var c = r.On<Level010MouseController>("Holes");
        c.mouse = r.Sprite("Mouse", 0); c.star = r.Star();
        c.keyEntity = r.Item("Key", 0, 2);
        // The key item also gets a Level010Key that shares the controller's mouse sprite.
        c.keyEntity.gameObject.AddComponent<Level010Key>().mouse = c.mouse;
        c.mouses = new Level010Mouse[2];
        for (int i = 0; i < 2; i++)
        {
            // Two mouse items, each with a Level010Mouse that reports to the holes controller.
            c.mouses[i] = r.Item("M", 0, i - 2).gameObject.AddComponent<Level010Mouse>();
            c.mouses[i].mousesController = c;
        }
        var d = r.On<Level010Door>("Door", 1, 3);
        d.controller = r; d.keyEntity = c.keyEntity; d.starDoor = r.Star();
        r.Play();
        // A tap on the first mouse is expected to return false. The second mouse is then picked
        // up, selected and used on the holes, and after 0.6 s the key opens the door.
        Assert.False(c.mouses[0].Tap());
        Host.Wait(0.7f);
        var m = c.mouses[1].GetComponent<Entity>();
        m.Tap(); m.Select(); c.Tap(); Host.Wait(0.6f);
        c.keyEntity.Tap(); c.keyEntity.Select(); d.Tap(); Host.Wait(1.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level011()
    {
        var r = Room.Begin(11);
        var o = r.On<Level011Oil>("Oil", 0);
        var s = r.Stars(5);
        o.screwEntity = r.On<Entity>("Screw", 1, -2); o.bottleEntityEmpty = r.On<Entity>("Bottle", 1, -3);
        // The full bottle starts without a position argument and is handed to both the oil area
        // and the lever, which accepts it.
        o.bottleEntityFull = r.Add<Entity>("Full", typeof(SpriteRenderer)); o.screwHole = o.transform;
        o.starScrew = s[0]; o.starCross = s[1]; o.starOilEntity = s[2]; o.starOil = s[3]; o.starLever = s[4];
        var l = r.On<Level011Lever>("Lever", 1, 3);
        l.rustyLever = r.Sprite("Rusty"); l.leverOff = r.Sprite("Off", 0); l.leverOn = r.Sprite("On", 0);
        l.oilBottleFull = o.bottleEntityFull; l.controller = r; l.door = r.Add<Transform>("Door");
        l.oilParts = r.Add<ParticleSystem>(); l.starLever = s[4];
        r.Play();
        // The empty bottle used on the oil area while the screw is still in place stays in
        // inventory.
        o.screwEntity.Tap(); o.bottleEntityEmpty.Tap(); o.bottleEntityEmpty.Select(); o.Tap();
        Assert.NotNull(o.bottleEntityEmpty.GetCell());
        // The screw goes first and the empty bottle second, each given 2.1 s. The full bottle is
        // then used on the lever, and a second lever tap 1.2 s later completes after 1.4 s.
        o.screwEntity.Select(); o.Tap(); Host.Wait(2.1f);
        o.bottleEntityEmpty.Select(); o.Tap(); Host.Wait(2.1f);
        o.bottleEntityFull.Select(); l.Tap(); Host.Wait(1.2f);
        l.Tap(); Host.Wait(1.4f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level012()
    {
        var r = Room.Begin(12);
        var p = r.Add<Level012ShakePhone>();
        var c = r.Item("Card", 0, 1);
        p.box = r.Sprite("Box").gameObject; p.dropedBox = r.Sprite("Dropped", 0).gameObject; p.card = c.gameObject;
        p.starBox = r.Star(); p.starCard = r.Star();
        var l = r.On<Level012CodeLock>("Lock", 1, 3);
        l.controller = r; l.cardEntity = c; l.codeLock = l.transform; l.starCard = p.starCard; l.starLock = r.Star();
        // The phone starts with acceleration (0,0,-1).
        Input.acceleration = new Vector3(0, 0, -1);
        r.Play();
        // TiltSlowly must leave the shake script enabled. A sudden change to (2,-1,0), held for
        // one frame and then 1.1 s, comes before the card is picked up and used on the lock.
        Room.TiltSlowly();
        Assert.True(p.enabled);
        Input.acceleration = new Vector3(2, -1, 0); Host.Frame(); Host.Wait(1.1f);
        c.Tap(); c.Select(); l.Tap(); Host.Wait(2.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level013()
    {
        var r = Room.Begin(13);
        var h = r.On<Level013Hole>("Hole");
        var b = r.On<Entity>("Battery", 1, -2);
        b.gameObject.AddComponent<Level013Battery>();
        var t = r.On<Entity>("Torch", 1, -3);
        var p = r.Add<Entity>("Pocket");
        p.gameObject.SetActive(false);
        b.combineWith = t; b.combineResult = p;
        // The battery's recipe is battery with torch gives the inactive "Pocket" item, which the
        // hole accepts.
        h.pocketTorchEntity = p; h.battery = b; h.torchEntity = t; h.torch = r.Sprite("T", 0); h.torchLight = r.Sprite("L", 0);
        h.blackHole = r.Sprite("Black"); h.redBtn = r.Sprite("Red"); h.door = r.Add<Transform>("Door"); h.controller = r;
        h.starBattery = r.Star(); h.starTorch = r.Star(); h.starHole = r.Star();
        r.Play();
        // The battery alone on the hole stays in inventory. Tapping the torch's cell with the
        // battery selected combines the two, and the pocket torch used on the hole, then a second
        // tap 0.6 s later, finishes after 1.6 s.
        b.Tap(); t.Tap(); b.Select(); h.Tap();
        Assert.NotNull(b.GetCell());
        Host.Tap(t.GetCell().gameObject);
        p.Select(); h.Tap(); Host.Wait(0.6f);
        h.Tap(); Host.Wait(1.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level014()
    {
        var r = Room.Begin(14);
        var m = r.On<Level014Magnet>("Area");
        m.magnete = r.Sprite("Magnet", 1, 0, 1).transform;
        m.magneteEntity = r.On<Entity>("MagnetItem", 1, -2);
        m.keyEntity = r.Add<Entity>("Key");
        // The key sits at (1,-1,0), the point the drags below go to.
        m.keyEntity.transform.localPosition = new Vector3(1, -1, 0);
        m.stars = r.Stars(3);
        var d = r.On<Level014Door>("Door", 1, 3);
        d.controller = r; d.keyEntity = m.keyEntity;
        r.Play();
        // A drag to (1,-1,0) with the magnet only picked up leaves the magnet script enabled. With
        // the magnet selected, the same drag makes the key usable on the door.
        m.magneteEntity.Tap();
        Host.Drag(m.gameObject, new Vector3(1, -1, 0));
        Assert.True(m.enabled);
        m.magneteEntity.Select(); Host.Drag(m.gameObject, new Vector3(1, -1, 0));
        m.keyEntity.Select(); d.Tap(); Host.Wait(1.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level015()
    {
        var r = Room.Begin(15);
        var p = r.On<Level015Pillow>("Pillow", 0);
        // The key is built with Item and three position arguments; it is picked up only after the
        // pillow is cut.
        p.knifeEntity = r.On<Entity>("Knife", 1, -2); p.keyEntity = r.Item("Key", 0, 0, -1); p.stars = r.Stars(3);
        var d = r.On<Level015Door>("Door", 1, 3);
        d.keyEntity = p.keyEntity; d.controller = r;
        r.Play();
        // The knife used on the door stays in inventory.
        p.knifeEntity.Tap(); p.knifeEntity.Select(); d.Tap();
        Assert.NotNull(p.knifeEntity.GetCell());
        // Two pillow taps 0.4 s apart must log CottonRip exactly once. After the key opens the
        // door, a door tap 0.4 s later must return false.
        var heard = Room.Logged(() => { p.Tap(); Host.Wait(0.4f); p.Tap(); Host.Wait(1.7f); });
        Assert.Single(heard, "sound: CottonRip");
        p.keyEntity.Tap(); p.keyEntity.Select(); d.Tap(); Host.Wait(0.4f);
        Assert.False(d.Tap()); Host.Wait(0.5f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level016()
    {
        var r = Room.Begin(16);
        var b = r.On<Level016Button>("Button");
        // Four screen parts, matched by four button taps 0.2 s apart.
        b.screenParts = new[] { r.Sprite("P0", 0), r.Sprite("P1", 0), r.Sprite("P2", 0), r.Sprite("P3", 0) };
        var k = r.On<Level016Keyboard>("Pad", 1, 3);
        // Keys "123" with password "213": typing 123 is wrong and leaves level 16 uncompleted,
        // while 213 completes after 1.1 s.
        k.Keys("123");
        k.password = "213"; k.controller = r; k.btnController = b; k.door = r.Add<Transform>("Door"); k.stars = r.Stars(1);
        r.Play();
        for (int i = 0; i < 4; i++) { b.Tap(); Host.Wait(0.2f); }
        k.Type("123");
        Assert.False(PreferencesManager.Instance.IsLevelCompleted(16));
        k.Type("213"); Host.Wait(1.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level017()
    {
        var r = Room.Begin(17);
        var e = r.On<Level017Reactor>("Reactor");
        var b = r.On<Level017Battery>("Battery", 1, 3, -2);
        // The battery body's bounces are set to 0.5 on top and -1 below, and it gets the reactor's
        // Collider2D.
        b.topBounce = 0.5f; b.bottomBounce = -1; b.reactor = e.GetComponent<Collider2D>();
        e.reactorCap = r.Add<Transform>("Cap"); e.battery = b.transform; e.door = r.Add<Transform>("Door");
        e.batteryEntity = r.On<Entity>("Item", 1, -2); e.controller = r; e.stars = r.Stars(2);
        r.Play();
        // Two bare taps on the reactor keep its Collider2D enabled. Once the battery item is used,
        // the battery body is dragged to (-0.25,0.5,0) and a last tap completes after 2.1 s.
        e.Tap(); e.Tap();
        Assert.True(e.GetComponent<Collider2D>().enabled);
        e.batteryEntity.Tap(); e.batteryEntity.Select(); e.Tap(); Host.Wait(0.9f);
        Host.Drag(b.gameObject, new Vector3(-0.25f, 0.5f, 0));
        e.Tap(); Host.Wait(2.1f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level018()
    {
        var r = Room.Begin(18);
        var c = r.Add<Level018CircleController>();
        c.circles = new[] { r.On<Level018Circle>("C0"), r.On<Level018Circle>("C1") };
        // Both circles start at 90 degrees and are tapped once each, 0.3 s apart, before the code
        // is typed.
        c.circles[0].angle = c.circles[1].angle = 90;
        c.liters = new[] { r.Sprite("L0"), r.Sprite("L1") };
        var k = r.On<Level018Keyboard>("Pad", 1, 3);
        // Keys "ABC" with password "CAB": CBA leaves level 18 uncompleted and CAB completes.
        k.Keys("ABC");
        k.password = "CAB"; k.controller = r; k.circleController = c;
        r.Play();
        c.circles[0].Tap(); Host.Wait(0.3f); c.circles[1].Tap(); Host.Wait(0.3f);
        k.Type("CBA");
        Assert.False(PreferencesManager.Instance.IsLevelCompleted(18));
        k.Type("CAB");
        r.AssertCompleted();
    }

    /// <summary>
    /// Builds a lever named after its desk, shows the up sprite at start, gives it its own down
    /// sprite, desk transform and star, and links it to the shared controller.
    /// </summary>
    static Level019Lever Lever(LocationController r, Level019LeverController c, string desk)
    {
        var l = r.On<Level019Lever>(desk + "Lever");
        l.GetComponent<SpriteRenderer>().sprite = l.upLeverSprite = new Sprite();
        l.downLeverSprite = new Sprite(); l.desk = r.Add<Transform>(desk); l.leverController = c; l.star = r.Star();
        return l;
    }

    [Fact]
    public void Level019()
    {
        var r = Room.Begin(19);
        var c = r.Add<Level019LeverController>();
        c.controller = r; c.leftLever = Lever(r, c, "LeftDesk"); c.rightLever = Lever(r, c, "RightDesk");
        r.Play();
        // Two taps leave the left lever not correct. The third tap is followed by a 1.5 s tilt to
        // -x, then the right lever is tapped under a 1.5 s tilt to +x, which completes.
        c.leftLever.Tap(); c.leftLever.Tap();
        Assert.False(c.leftLever.isCorrect);
        c.leftLever.Tap(); Input.acceleration = new Vector3(-0.5f, 0, 0); Host.Wait(1.5f);
        c.rightLever.Tap(); Input.acceleration = new Vector3(0.5f, 0, 0); Host.Wait(1.5f);
        r.AssertCompleted();
    }
}
