/*
 * Checks turrets, an arrow, traps, timed clean-up, camera bounds and parallax. Each test builds
 * objects, steps frames and, where needed, fires collisions through EngineHost.Collide. The two
 * turret helpers set fields on the ammunition and turret scripts through dynamic: Ammunition makes
 * a bullet prefab with speed 100, and Turret fills the fields both turret scripts have. Frames
 * last 0.02 s each, so thirty steps make 0.6 s.
 */
using UnityEngine;
using Xunit;
using static Program;

public class HazardTests : World
{
    static Transform Ammunition<T>() where T : Component
    {
        Rigidbody2D body = Body(0, 0, "Bullet");
        ((dynamic)Add<T>(body.gameObject)).speed = 100;
        return EngineHost.Prefab(body.gameObject).transform;
    }

    static dynamic Turret(dynamic turret, Transform ammunition)
    {
        turret.aud = Audio();
        turret.bullet = ammunition;
        turret.Spawn = Obj().transform;
        turret.timeMax = 0.1f;
        turret.MaxShoot = 2;
        turret.StartCast = 1;
        turret.EndCast = 10;
        return turret;
    }

    [Fact]
    public void Turrets_FireUpToMaxShootOnceThePlayerIsOnTheirLine()
    {
        Turret(Add<Turel>(), Ammunition<ArrowControl>());
        dynamic gun = Turret(Add<TurelGun>(), Ammunition<BulletTG>());
        gun.ShootAnim = Obj();
        gun.Spawn.position = new Vector3(0, 5, 0);
        BoxCollider2D player = Add<BoxCollider2D>(Obj(true, "Player"));
        player.transform.position = new Vector3(5, 2, 0);
        UIControllerGame.isGameStart = true;
        // With the player at y 2, it is level with neither the spawn at y 0 nor the one at y 5,
        // and thirty steps fire nothing.
        Step(30);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
        Assert.False(gun.ShootAnim.activeSelf);

        // Level with the gun, its ShootAnim shows after three steps. The first bullet appears
        // within four more, at the spawn's y 5.
        player.transform.position = new Vector3(5, 5, 0);
        Step(3);
        Assert.True(gun.ShootAnim.activeSelf);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
        Step(4);
        GameObject shot = GameObject.FindGameObjectsWithTag("Bullet")[0];
        Assert.Equal(5, shot.transform.position.y);
        Step(1);
        // Speed 100 gives a velocity x of 2 one step after spawning, which matches 100 × 0.02.
        Assert.Equal(2f, shot.GetComponent<Rigidbody2D>().velocity.x, 3);
        Step(20);
        // After twenty more steps the gun has fired its MaxShoot of 2 and stops.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);

        // At (-5, 0) the player is on the Turel's line, to its left. That gives two more arrows
        // flying at x -2, and the gun's ShootAnim goes off.
        player.transform.position = new Vector3(-5, 0, 0);
        Step(30);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Bullet").Length);
        Assert.False(gun.ShootAnim.activeSelf);
        Assert.Equal(-2f, Object.FindObjectOfType<ArrowControl>().GetComponent<Rigidbody2D>().velocity.x, 3);

        // A collision removes the first gun bullet, leaving three.
        EngineHost.Collide(shot, Obj(), Vector2.zero, Vector2.zero);
        Step();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Bullet").Length);
    }

    [Fact]
    public void Arrow_IsPushedAlongItsFacingAndLeavesItsTipInWhatItHits()
    {
        Rigidbody2D arrow = Body(0, 0);
        ArrowControl control = Add<ArrowControl>(arrow.gameObject);
        control.speed = 50;
        control.b2 = EngineHost.Prefab(Obj(true, "Tip")).transform;
        arrow.transform.position = new Vector3(3, 1, 0);
        // Facing 90 degrees with speed 50, the push after one step is expected as a velocity y of
        // -1, a size of 50 × 0.02 = 1.
        arrow.transform.eulerAngles = new Vector3(0, 0, 90);
        Step();
        Assert.Equal(-1f, arrow.velocity.y, 3);

        GameObject target = Obj();
        // The hit is expected to destroy the arrow and leave a Tip at the arrow's x of 3, parented
        // to the target.
        EngineHost.Collide(arrow.gameObject, target, Vector2.zero, Vector2.zero);
        Step();
        Assert.True(arrow == null);
        Transform tip = GameObject.FindGameObjectWithTag("Tip").transform;
        Assert.Same(target.transform, tip.parent);
        Assert.Equal(3, tip.position.x, 3);
    }

    [Fact]
    public void Traps_SawBounceArmJointAndPistonLine()
    {
        SawExp saw = Add<SawExp>(Add<SpriteRenderer>().gameObject);
        saw.normalsaw = new Sprite();
        saw.bloodsaw = new Sprite();
        saw.Sound = Add<AudioSource>();
        saw.sawsound = new AudioClip(1);
        Bounce bounce = Add<Bounce>();
        bounce.force = 50;
        Rigidbody2D ball = Body(0, 0);
        ball.transform.position = new Vector3(1, 3, 0);
        Rigidbody2D arm = Body(5, 0);
        Add<StickmanHendController>(arm.gameObject).jpint = Add<HingeJoint2D>(arm.gameObject);
        PorshenLine line = Add<PorshenLine>();
        line.Line = Add<LineRenderer>();
        line.Parent = Obj().transform;
        Step();
        // An untagged hit keeps the normal sprite. A hit on a Parts object swaps in the bloody
        // sprite and plays sawsound, whose one-second length keeps isPlaying true.
        EngineHost.Collide(saw.gameObject, Obj(), Vector2.zero, Vector2.zero);
        Assert.Same(saw.normalsaw, saw.GetComponent<SpriteRenderer>().sprite);
        EngineHost.Collide(saw.gameObject, Obj(true, "Parts"), Vector2.zero, Vector2.zero);
        Assert.Same(saw.bloodsaw, saw.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(saw.sawsound, saw.Sound.clip);
        Assert.True(saw.Sound.isPlaying);

        // With force 50 and a last collision vector of (1, 1), the ball's velocity is expected to
        // become (0, 1).
        EngineHost.Collide(bounce.gameObject, ball.gameObject, Vector2.zero, new Vector2(1, 1));
        Assert.Equal(1f, ball.velocity.y, 3);
        Assert.Equal(0f, ball.velocity.x, 3);

        Assert.True(arm.GetComponent<HingeJoint2D>().enabled);
        // A velocity of (4, 4) on the arm is expected to switch its hinge off after one step.
        arm.velocity = new Vector2(4, 4);
        Step();
        Assert.False(arm.GetComponent<HingeJoint2D>().enabled);

        // The line is expected to run from the object to Parent: point 0 takes x 1 and point 1
        // takes y 4.
        line.transform.position = new Vector3(1, 2, 0);
        line.Parent.position = new Vector3(-3, 4, 0);
        Step();
        Assert.Equal(1, line.Line.GetPosition(0).x);
        Assert.Equal(4, line.Line.GetPosition(1).y);
    }

    [Fact]
    public void CleanUp_EachObjectRemovesItselfAfterItsTime()
    {
        DestroyAfterTime timed = Add<DestroyAfterTime>();
        timed.Maxtimer = 1;
        DecalDestroyer decal = Add<DecalDestroyer>();
        decal.lifeTime = 1;
        Solut salute = Add<Solut>(Audio().gameObject);
        // Forty-five steps are 0.9 s, short of the one-second timers. Ten more reach 1.1 s and
        // both objects go. The salute is expected to go between 2.4 s (120 steps) and 2.6 s.
        Step(45);
        Assert.False(timed == null || decal == null);
        Assert.True(salute.GetComponent<AudioSource>().isPlaying);
        Step(10);
        Assert.True(timed == null && decal == null);
        Step(65);
        Assert.False(salute == null);
        Step(10);
        Assert.True(salute == null);
    }

    [Fact]
    public void Camera_StaysInsideTheMapAndTheBackgroundMovesAgainstIt()
    {
        Camera camera = MainCamera();
        CamBound bound = Add<CamBound>(camera.gameObject);
        Parallaax background = Add<Parallaax>();
        background.speed = 10;
        Step();
        // The background stays put when the camera moves to x 0.9, shifts to -0.2 when it moves to
        // x 1.5, and returns to 0 with the camera.
        camera.transform.position = new Vector3(0.9f, 0, -10);
        Step();
        Assert.Equal(0, background.transform.position.x);
        camera.transform.position = new Vector3(1.5f, 0, -10);
        Step();
        Assert.Equal(-0.2f, background.transform.position.x, 3);
        camera.transform.position = new Vector3(0, 0, -10);
        Step();
        Assert.Equal(0, background.transform.position.x, 3);

        // Far outside the map the camera is clamped. x goes to 50 minus the half width 5 × 16/9 of
        // a size-5 view on the 1920 × 1080 screen, and y goes to -45. Size 10 raises the y limit
        // to -40, and z stays -10.
        camera.transform.position = new Vector3(100, -100, -10);
        Step();
        Assert.Equal(50 - 5 * 16 / 9f, camera.transform.position.x, 3);
        Assert.Equal(-45, camera.transform.position.y, 3);
        camera.orthographicSize = 10;
        Step();
        Assert.Equal(-40, camera.transform.position.y, 3);
        Assert.Equal(-10, camera.transform.position.z);
    }

    [Fact]
    public void TagTest_TagsItsObjectCar()
    {
        // TagTest is expected to tag its own object Car within one step.
        TagTest test = Add<TagTest>();
        Step();
        Assert.Equal("Car", test.tag);
    }
}
