using System.Linq;
using UnityEngine;
using Xunit;

public class Levels056_067Tests
{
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
        lg.combineWith = rg; lg.combineResult = g;
        var bx = r.On<Level056Box>();
        bx.openDoor = r.Sprite(null, 0);
        var b = Hid<Level056Ball>(r);
        var be = b.gameObject.AddComponent<Entity>();
        be.enabled = false;
        b.glovesEntity = g; b.starBall = r.Star(); bx.ball = b.transform;
        var lk = r.On<Level056Lock>();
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
            n.value = "" + i; n.musicBox = m; n.pitch = 1; n.clip = AudioClip.Create("N", 100, 1, 100, false);
        }
        r.Play();
        m.Tap(); Host.Wait(1.3f);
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
        l[0].Tap(); l[1].Tap(); l[0].Tap();
        r.AssertCompleted();
    }

    [Fact]
    public void Level059()
    {
        var r = Room.Begin(59);
        var e = Hid<Level059EmptyFlask>(r);
        e.waterInFlask = r.Sprite(); e.magic = r.Sprite(null, 0); e.monster = r.Sprite(null, 0); e.man = r.Sprite(null, 0);
        e.doorColors = r.Sprite(); e.validValue = "rrrrrb"; e.frog = r.Sprite("F", 1, 3).transform;
        e.sign = r.On<Level059Sign>(); e.controller = r; e.starEmpty = r.Star(); e.starFrog = r.Star();
        e.flasks = new[] { r.On<Level059Flask>("Red", 1, -2), r.On<Level059Flask>("Blue", 1, -3) };
        foreach (var f in e.flasks)
        {
            f.emptyFlask = e.transform; f.count = 6; f.value = f.name.Substring(0, 1).ToLower(); f.star = r.Star();
        }
        void P(int i, int n) { while (n-- > 0) Host.Drag(e.flasks[i].gameObject, e.transform.position, .6f); }
        r.Play();
        P(1, 6);
        Host.Drag(e.gameObject, e.frog.position); Host.Wait(12);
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
        Host.AddAnimationEvent(a.crocoAnimator, "ShakeHead", 1, "OnCompleteAnimation");
        var l = r.On<Level060Lock>("L", 1, 3);
        l.keyEntity = k; l.controller = r; l.openedLock = r.Sprite(null, 0); l.closedLock = r.Sprite();
        l.hideElements = new[] { r.Sprite() }; l.starLock = r.Star(); l.starKey = r.Star();
        r.Play();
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
            c.chains[i].validState = i + 2; c.chains[i].chainsController = c;
        }
        r.Play();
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
        rk.Tap(); Host.Wait(.4f); rk.Tap(); re.Select();
        c.Tap(); Host.Wait(1.2f);
        Assert.NotNull(re.GetCell());
        Tilt(2, .02f); Host.Wait(.8f);
        c.Tap(); Host.Wait(1.4f);
        k.Tap(); k.Select(); d.Tap(); Host.Wait(1.2f);
        r.AssertCompleted();
    }
}
