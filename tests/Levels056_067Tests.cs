/*
 * Tests for levels 56 to 67. Each test builds the level's objects by hand, starts the room with
 * Play, or with Load followed by Live, and plays the solving sequence. Intermediate asserts check
 * that premature or wrong actions change nothing before AssertCompleted. Hid creates a sprite with
 * its collider disabled and attaches a component to it. Tilt holds a sideways acceleration for a
 * given time and then resets it to zero. Several tests read visible state, such as lamp alpha or
 * line scale, to decide what input to give next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Levels056_067Tests
{
    /// <summary>
    /// The new component lives on a sprite placed at x on p whose collider has already been
    /// disabled.
    /// </summary>
    static T Hid<T>(Component p, float x = 0) where T : Component
    {
        var s = p.Sprite(null, 0, x);
        s.GetComponent<Collider2D>().enabled = false;
        return s.gameObject.AddComponent<T>();
    }

    static void Tilt(float x, float t)
    {
        Input.acceleration = new Vector3(x, 0, 0);
        Host.Wait(t);
        // Resetting to zero after t seconds means each call is a short pulse rather than a lasting
        // tilt.
        Input.acceleration = Vector3.zero;
    }

    [Fact]
    public void Level056()
    {
        var r = Room.Begin(56);
        var lg = r.On<Entity>("L", 1, -2);
        var rg = r.On<Entity>("R", 1, -3);
        var g = r.Add<Entity>("G");
        g.gameObject.SetActive(false);
        // Left glove combined with the right glove gives the gloves entity g, which starts
        // inactive.
        lg.combineWith = rg; lg.combineResult = g;
        var bx = r.On<Level056Box>();
        bx.openDoor = r.Sprite(null, 0);
        var b = Hid<Level056Ball>(r);
        var be = b.gameObject.AddComponent<Entity>();
        be.enabled = false;
        b.glovesEntity = g; b.starBall = r.Star(); bx.ball = b.transform;
        var lk = r.On<Level056Lock>();
        // The lock slides within −1 to 2 and is dragged up 1.9.
        lk.topBounce = 2; lk.bottomBounce = -1; lk.box = bx; lk.starLock = r.Star();
        var d = r.On<Level056BallInDoor>("D", 1, 3);
        d.ballInGlovesEntity = be; d.leftGloveEntity = lg; d.rightGloveEntity = rg; d.ballInDoor = r.Sprite(null, 0);
        d.controller = r; d.door = r.Sprite().transform; d.starDoor = r.Star(); d.starLeftGlove = r.Star(); d.starRightGlove = r.Star();
        r.Play();
        lg.Tap(); rg.Tap(); lg.Select(); rg.Select();
        Host.Drag(lk.gameObject, Vector3.up * 1.9f);
        Host.Wait(1.1f);
        Tilt(-1, .2f);
        Host.Wait(1.6f);
        b.Tap();
        // Tapping the ball before the gloves are selected must not put the ball in the inventory.
        Assert.Null(be.GetCell());
        g.Select(); b.Tap(); Host.Wait(.2f);
        be.Select(); d.Tap(); Host.Wait(4.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level057()
    {
        var r = Room.Begin(57);
        var m = r.On<Level057MusicBox>();
        m.validValue = "01"; m.door = r.Sprite().transform; m.controller = r; m.stars = r.Stars(1);
        m.notes = new Level057Note[2];
        for (int i = 0; i < 2; i++)
        {
            var n = m.notes[i] = r.On<Level057Note>(null, 1, i);
            // Each clip is 100 samples at 100 Hz, so it lasts one second.
            n.value = "" + i; n.musicBox = m; n.pitch = 1; n.clip = AudioClip.Create("N", 100, 1, 100, false);
        }
        r.Play();
        m.Tap(); Host.Wait(1.3f);
        // The played order is 1, 0, 1. Its last two notes match the valid value "01".
        m.notes[1].Tap(); m.notes[0].Tap(); m.notes[1].Tap(); Host.Wait(1.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level058()
    {
        var r = Room.Begin(58);
        var c = r.Add<Level058LeverController>();
        c.validValue = "10"; c.controller = r; c.stars = r.Stars(2);
        var l = new Level058Lever[2];
        for (int i = 0; i < 2; i++)
        {
            l[i] = r.On<Level058Lever>(null, 1, i);
            l[i].value = "" + i; l[i].leverController = c;
        }
        c.levers = l.Select(x => x.GetComponent<Collider2D>()).ToArray();
        r.Play();
        // The lever order 0, 1, 0 ends with "10", the valid value.
        l[0].Tap(); l[1].Tap(); l[0].Tap();
        r.AssertCompleted();
    }

    [Fact]
    public void Level059()
    {
        var r = Room.Begin(59);
        var e = Hid<Level059EmptyFlask>(r);
        e.waterInFlask = r.Sprite(); e.magic = r.Sprite(null, 0); e.monster = r.Sprite(null, 0); e.man = r.Sprite(null, 0);
        // The valid pour sequence is "rrrrrb".
        e.doorColors = r.Sprite(); e.validValue = "rrrrrb"; e.frog = r.Sprite("F", 1, 3).transform;
        e.sign = r.On<Level059Sign>(); e.controller = r; e.starEmpty = r.Star(); e.starFrog = r.Star();
        e.flasks = new[] { r.On<Level059Flask>("Red", 1, -2), r.On<Level059Flask>("Blue", 1, -3) };
        foreach (var f in e.flasks)
        {
            // Each flask's value is the lower-cased first letter of its name: "Red" gives "r" and
            // "Blue" gives "b". Each flask has a count of 6.
            f.emptyFlask = e.transform; f.count = 6; f.value = f.name.Substring(0, 1).ToLower(); f.star = r.Star();
        }
        // Drags flask i onto the empty flask n times, each drag taking 0.6 s.
        void P(int i, int n) { while (n-- > 0) Host.Drag(e.flasks[i].gameObject, e.transform.position, .6f); }
        r.Play();
        // Six blue pours are made first and the flask is dragged to the frog, with a 12 s wait.
        P(1, 6);
        Host.Drag(e.gameObject, e.frog.position); Host.Wait(12);
        // Five red pours then one blue produce "rrrrrb", the valid value.
        P(0, 5); P(1, 1);
        Host.Drag(e.gameObject, e.frog.position); Host.Wait(3.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level060()
    {
        var r = Room.Begin(60);
        var saw = r.On<Entity>("S", 1, -3);
        var bl = r.On<Entity>("B", 1, -4);
        var sr = r.Add<Entity>("SB");
        sr.gameObject.SetActive(false);
        // Saw combined with the blade gives SB, which starts inactive and is used on the stair.
        saw.combineWith = bl; saw.combineResult = sr;
        var st = r.On<Level060Stair>("St", 1, -2);
        var se = st.gameObject.AddComponent<Entity>();
        se.enabled = false;
        st.sawResultEntity = sr; st.sawEntity = saw; st.lezvieEntity = bl;
        st.starStick = r.Star(); st.starSaw = r.Star(); st.starLezvie = r.Star();
        var k = Hid<Entity>(r, 1);
        var c = r.On<Level060Croco>();
        var a = c.gameObject.AddComponent<Level060CrocoAnimator>();
        c.crocoAnimator = a.crocoAnimator = c.gameObject.AddComponent<Animator>();
        c.key = a.key = k.GetComponent<SpriteRenderer>();
        c.stairMetalInCroco = r.Sprite(null, 0); c.stairMetalEntity = se; a.stairMetal = c.GetComponent<Collider2D>();
        // The OnCompleteAnimation event is attached at time 1 of the ShakeHead clip, on the
        // animator shared by the crocodile and its animator script.
        Host.AddAnimationEvent(a.crocoAnimator, "ShakeHead", 1, "OnCompleteAnimation");
        var l = r.On<Level060Lock>("L", 1, 3);
        l.keyEntity = k; l.controller = r; l.openedLock = r.Sprite(null, 0); l.closedLock = r.Sprite();
        l.hideElements = new[] { r.Sprite() }; l.starLock = r.Star(); l.starKey = r.Star();
        r = r.Load(); c = c.Live(); saw = saw.Live(); bl = bl.Live(); sr = sr.Live(); st = st.Live(); se = se.Live(); k = k.Live(); l = l.Live();
        // The crocodile is tapped once with nothing selected, before the stair part is made.
        c.Tap(); Host.Wait(1.1f);
        saw.Tap(); bl.Tap(); saw.Select(); bl.Select();
        sr.Select(); st.Tap(); Host.Wait(1.6f);
        se.Select(); c.Tap(); k.Tap(); k.Select(); l.Tap(); Host.Wait(1.9f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level061()
    {
        var r = Room.Begin(61);
        var c = r.Add<Level061ChainsController>();
        c.door = r.Sprite().transform; c.controller = r; c.stars = r.Stars(1);
        c.chains = new[] { r.On<Level061Chain>(), r.On<Level061Chain>() };
        for (int i = 0; i < 2; i++)
        {
            // The chains' valid states are 2 and 3.
            c.chains[i].validState = i + 2; c.chains[i].chainsController = c;
        }
        r.Play();
        // In total chain 0 is tapped five times and chain 1 twice. Chain 0's last tap comes after
        // chain 1's taps.
        for (int i = 0; i < 4; i++) c.chains[0].Tap();
        c.chains[1].Tap(); c.chains[1].Tap(); c.chains[0].Tap(); Host.Wait(1.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level062()
    {
        var r = Room.Begin(62);
        var b = r.On<Level062ShakePhone>("B", 1, 0, 2);
        b.boardOnFloor = r.Sprite(null, 0);
        var rk = r.On<Level062Rack>("R", 1, -2);
        var re = rk.gameObject.AddComponent<Entity>();
        re.enabled = false;
        rk.clothesOnFloor = r.Sprite(null, 0); rk.clothesOnRack = r.Sprite();
        var k = Hid<Entity>(r, 1);
        var c = r.On<Level062Crack>("C", 0);
        c.rackEntity = re; c.boardOnFloor = b.boardOnFloor; c.key = k.GetComponent<SpriteRenderer>();
        c.starRack = r.Star(); c.starKey = r.Star();
        var d = r.On<Level062Door>("D", 1, 3);
        d.keyEntity = k; d.controller = r;
        r.Play();
        // The rack is tapped, tapped again 0.4 s later, and its entity is selected.
        rk.Tap(); Host.Wait(.4f); rk.Tap(); re.Select();
        c.Tap(); Host.Wait(1.2f);
        // The rack used on the crack right after the board is still in place must stay in the
        // inventory.
        Assert.NotNull(re.GetCell());
        // A 0.02 s tilt pulse of 2, followed by a wait, comes before the crack is tapped again.
        Tilt(2, .02f); Host.Wait(.8f);
        c.Tap(); Host.Wait(1.4f);
        k.Tap(); k.Select(); d.Tap(); Host.Wait(1.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level063()
    {
        var r = Room.Begin(63);
        var p = r.On<Level063SlidePaper>();
        var bk = Hid<Entity>(r, 1);
        p.bronzeKey = bk.GetComponent<Collider2D>(); p.starBrKey = r.Star();
        var sk = Hid<Entity>(r, 2);
        var gk = Hid<Entity>(r, 3);
        var b = r.On<Level063BronzeLock>("B", 1, -1);
        b.keyEntity = bk; b.star = r.Star(); b.locker = b.GetComponent<SpriteRenderer>();
        b.closedBox = r.Sprite(); b.openedBox = r.Sprite(null, 0); b.nextKey = sk.GetComponent<SpriteRenderer>();
        var s = r.On<Level063SilverLock>("S", 1, -2);
        s.keyEntity = sk; s.star = r.Star(); s.locker = s.GetComponent<SpriteRenderer>();
        s.ambry = r.Sprite(); s.nextKey = gk.GetComponent<SpriteRenderer>();
        var g = r.On<Level063GoldLock>("G", 1, -3);
        g.keyEntity = gk; g.star = r.Star(); g.locker = g.GetComponent<SpriteRenderer>();
        g.controller = r; g.door = r.Sprite().transform; g.starGoldLock = r.Star();
        r.Play();
        Host.Drag(p.gameObject, Vector3.down);
        // The bronze key is used on the silver lock first. The assert below checks that it stays
        // in its inventory cell.
        bk.Tap(); bk.Select(); s.Tap(); Host.Wait(1);
        Assert.NotNull(bk.GetCell());
        b.Tap(); Host.Wait(.3f);
        // A second tap on the bronze lock 0.3 s after the first must return false.
        Assert.False(b.Tap()); Host.Wait(1.1f);
        sk.Tap(); sk.Select(); s.Tap(); Host.Wait(1.4f);
        gk.Tap(); gk.Select(); g.Tap(); Host.Wait(2.2f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level064()
    {
        var r = Room.Begin(64);
        var c = r.Add<Level064BtnController>();
        c.controller = r; c.scaleLine = r.Sprite().transform;
        // The scale line starts at zero scale and is later read to detect progress.
        c.scaleLine.localScale = Vector3.zero;
        c.buttons = new Level064Button[9]; c.lamps = new Level064Lamp[9];
        for (int i = 0; i < 9; i++)
        {
            c.buttons[i] = r.On<Level064Button>(null, 0, i); c.lamps[i] = r.On<Level064Lamp>(null, 0, i, 1);
        }
        // Returns the buttons whose lamp at the same index has alpha above 0.5.
        GameObject[] Lit() => c.buttons.Where((b, i) => c.lamps[i].GetComponent<SpriteRenderer>().color.a > .5f).Select(b => b.gameObject).ToArray();
        r.Play();
        Host.Wait(.3f);
        // Picks the first button whose lamp is not lit after 0.3 s, holds it for 3 s, then
        // releases it.
        var w = c.buttons.Select(b => b.gameObject).Except(Lit()).First();
        Host.Press(w); Host.Wait(3); Host.Release(w);
        // Runs 20 rounds. Each round waits 0.8 s, holds every lit button, and runs frames until
        // the scale line's y changes or 200 frames pass. Then it releases those buttons.
        for (int n = 0; n < 20; n++)
        {
            Host.Wait(.8f);
            var on = Lit();
            foreach (var b in on) Host.Press(b);
            float y = c.scaleLine.localScale.y;
            for (int f = 0; f < 200 && c.scaleLine.localScale.y == y; f++) Host.Frame();
            foreach (var b in on) Host.Release(b);
        }
        r.AssertCompleted();
    }

    [Fact]
    public void Level065()
    {
        var r = Room.Begin(65);
        var c = r.Add<Level065SquareController>();
        c.controller = r; c.field = r.Sprite();
        c.squares = new Level065Square[3];
        for (int i = 0; i < 3; i++)
        {
            var q = c.squares[i] = r.On<Level065Square>(null, 0, i);
            // The valid states alternate by index, so squares 0, 1 and 2 expect 1, 0 and 1.
            q.validState = 1 - i % 2; q.squareController = c;
        }
        var k = r.On<Entity>("K", 1, -2);
        var t = r.On<Level065Tip>("T", 0, 3);
        t.knifeEntity = k; t.starKnife = r.Star(); t.starCutBorder = r.Star();
        r.Play();
        k.Tap(); k.Select();
        // Two taps on the tip with the knife selected must log the CottonRip sound exactly once.
        var log = Room.Logged(() => { t.Tap(); Host.Wait(.3f); t.Tap(); Host.Wait(1.7f); });
        Assert.Single(log, "sound: CottonRip");
        // Taps: square 1 twice, square 0, square 2, then square 0 once more. The level must still
        // be uncompleted after that.
        c.squares[1].Tap(); c.squares[1].Tap(); c.squares[0].Tap(); c.squares[2].Tap(); Host.Wait(.1f);
        c.squares[0].Tap(); Host.Wait(.4f);
        Assert.False(PreferencesManager.Instance.IsLevelCompleted(65));
        // A third tap on square 0 completes the level.
        c.squares[0].Tap(); Host.Wait(.4f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level066()
    {
        var r = Room.Begin(66);
        var c = r.Add<Level066CircleController>();
        c.door = r.Sprite().transform; c.controller = r; c.stars = r.Stars(1); c.hideElements = new[] { r.Sprite() };
        var a = r.On<Level066Circle>("A", 1, -1, 1.21f);
        var b = r.On<Level066Circle>("B", 1, 1, 1.21f);
        a.circleController = b.circleController = c;
        c.circles = new[] { a.transform, b.transform };
        c.parts = new Level066Part[4];
        // The table offsets each part by (v[i], v[(i+1)%4]): i = 0 gives (1, 0), 1 gives (0, −1),
        // 2 gives (−1, 0) and 3 gives (0, 1).
        int[] v = { 1, 0, -1, 0 };
        for (int i = 0; i < 4; i++)
        {
            var p = c.parts[i] = a.Add<Level066Part>();
            p.transform.localPosition = new Vector3(v[i], v[(i + 1) % 4]);
            // Each part's valid position is its starting world position on circle a.
            p.validPos = p.transform.position;
        }
        r.Play();
        a.Tap(); b.Tap(); Host.Wait(.6f);
        // After one tap on each circle, circle b's z angle must be 0.
        Assert.Equal(0, b.transform.eulerAngles.z);
        // Circle a is tapped three more times, four in total, before the final wait.
        for (int i = 0; i < 3; i++) { a.Tap(); Host.Wait(.6f); }
        Host.Wait(2.6f);
        r.AssertCompleted();
    }

    [Fact]
    public void Level067()
    {
        var r = Room.Begin(67);
        var g = r.On<Entity>("G", 1, -3);
        var ga = r.Add<Entity>("GA");
        ga.gameObject.SetActive(false);
        var x = Hid<Level067Acid>(r, 2);
        x.gloves = g; x.gloveWithAcid = ga; x.starGloves = r.Star(); x.starAcid = r.Star();
        var s = Hid<Level067ShakePhone>(r);
        var d = s.gameObject.AddComponent<Level067DragAcidBox>();
        // The drag-acid-box script shares the shake phone's object. Its opened box is the acid's
        // sprite, and both share the acid star.
        s.starCloseAcid = r.Star(); d.openedAcidBox = x.GetComponent<SpriteRenderer>(); d.starAcid = x.starAcid;
        var bt = r.On<Level067Button>("Bt", 1, 3);
        bt.gloveWithAcid = ga; bt.acidOnDoor = r.Sprite(null, 0); bt.panel = r.Sprite();
        bt.door = r.Sprite().transform; bt.controller = r; bt.starButton = r.Star();
        Input.acceleration = new Vector3(0, 0, -1);
        r.Play();
        g.Tap(); bt.Tap();
        // Tapping the button before the gloves with acid exist must leave it enabled.
        Assert.True(bt.enabled);
        Room.TiltSlowly();
        Assert.True(s.enabled);
        Tilt(2, .02f); Host.Wait(.8f);
        // After the tilt pulse, the acid box is dragged up two units.
        Host.Drag(s.gameObject, Vector3.up * 2); Host.Wait(.6f);
        // Selecting the gloves and tapping the acid gives the acid-covered gloves, which are then
        // used on the button. A final tap on the button completes the level.
        g.Select(); x.Tap(); ga.Select(); bt.Tap(); Host.Wait(1.7f);
        bt.Tap(); Host.Wait(1.6f);
        r.AssertCompleted();
    }
}
