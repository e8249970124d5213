/*
 * Drives a level run through its stages: charging and releasing the start button, stickman and car
 * damage from simulated collisions, the end-of-run tally and the TNT blast. Much of the behaviour
 * is gated by the static flag UIControllerGame.isGameStart, so tests fire a hit with it off and
 * then switch it on to show the same kind of hit now counts. Collisions are raised directly
 * through EngineHost.Collide with a chosen relative velocity, and static counters on
 * UIControllerGame such as Ushibov, Perelomov and ScoreGamePlay carry results between calls.
 * Static values set in one scene, like ButtonStart.Force, remain when a new scene is built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class RunTests : World
{
    [Fact]
    public void StartRun_ChargeThenCarPartsPistonsAndUiStart()
    {
        ButtonStart button = Add<ButtonStart>();
        button.BTNStart = Add<Image>();
        Cars car = Car(true);
        IgnoreCollision parts = Add<IgnoreCollision>();
        parts.Parts = new[] { Body(0, 0).transform, Body(0, 0).transform };
        PorshenControll piston = Add<PorshenControll>();
        piston.Porshen = Add<BoxCollider2D>().gameObject;
        UIControllerGame ui = LevelUI("LVL1");
        // Before the start, the car's wheel body is static, the parts are kinematic and the piston
        // collider is off, so nothing moves while charging.
        Step();
        Assert.Equal(RigidbodyType2D.Static, car.w1.bodyType);
        Assert.True(parts.Parts[1].GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(piston.Porshen.GetComponent<BoxCollider2D>().enabled);

        // Holding the button raises Counter to 0.6 after 20 frames, mirrored in the button's fill;
        // 30 frames later it is lower and Low is set, so the charge has turned back down.
        button.PressedTrue();
        Step(20);
        Assert.Equal(0.6f, button.Counter, 3);
        Assert.Equal(button.Counter, button.BTNStart.fillAmount);
        Step(30);
        Assert.True(button.Counter < 0.6f && button.Low);
        // The value at release becomes the launch force; for example a force of 0.5 gives both
        // wheels a motor speed of -(500 + 500) = -1000 and the first part an x velocity of 5000 *
        // 0.5 * 0.02 = 50.
        float force = button.Counter;
        button.PressedFalse();
        Step(2);
        Assert.Equal(force, ButtonStart.Force);
        Assert.Equal(RigidbodyType2D.Dynamic, car.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(RigidbodyType2D.Dynamic, car.w2.bodyType);
        Assert.Equal(-(500 + force * 1000), car.wheel.motor.motorSpeed, 3);
        Assert.Equal(-(500 + force * 1000), car.wheel2.motor.motorSpeed, 3);
        Assert.False(parts.Parts[1].GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(5000 * force * 0.02f, parts.Parts[0].GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(piston.Porshen.GetComponent<BoxCollider2D>().enabled);
        Assert.True(ui.BTNStop.activeSelf);
        Assert.False(ui.BTNStart.activeSelf);
        // Five frames later that velocity is unchanged, so the push was applied once rather than
        // every frame.
        Step(5);
        Assert.Equal(5000 * force * 0.02f, parts.Parts[0].GetComponent<Rigidbody2D>().velocity.x, 3);

        // isGameStart is cleared while the new scene is built and set afterwards, so the start
        // runs again using the Force kept from the first run.
        UIControllerGame.isGameStart = false;
        PlayerPrefs.SetInt("Car", 1);
        Scene("LVL1", () =>
        {
            car = Car(false);
            car.m2.motorSpeed = -7;
            parts = Add<IgnoreCollision>();
            parts.Parts = new[] { Body(0, 0).transform };
        });
        // With Car set to 1 and a car built by Car(false), only the first wheel takes the charged
        // motor speed, the second keeps its own -7 and the part gets no push.
        UIControllerGame.isGameStart = true;
        Step(2);
        Assert.Equal(-(500 + force * 1000), car.wheel.motor.motorSpeed, 3);
        Assert.Equal(-7, car.wheel2.motor.motorSpeed);
        Assert.Equal(0, parts.Parts[0].GetComponent<Rigidbody2D>().velocity.x);
    }

    /// <summary>
    /// Collides the part with a moving body, or with a plain object when staticThing is set,
    /// passing the relative velocity along x and a zero second vector.
    /// </summary>
    static void Hit(StickmanPart part, float otherSpeed, float relative, bool staticThing = false)
    {
        GameObject other = staticThing ? Obj() : Body(otherSpeed, 0).gameObject;
        EngineHost.Collide(part.gameObject, other, new Vector2(relative, 0), Vector2.zero);
    }

    [Fact]
    public void StickmanDamage_BruisesFracturesAndScoreDuringTheRun()
    {
        StickmanPart head = Part(true), body = Part(false);
        SpriteRenderer headLook = head.GetComponent<SpriteRenderer>(), bodyLook = body.GetComponent<SpriteRenderer>();
        EngineHost.RegisterAsset("Blood", EngineHost.Prefab(Obj(true, "Blood")));
        LevelUI("LVL1");
        Step();
        // Before isGameStart is set, even a hit of 8 adds no bruise.
        Hit(head, 8, 8);
        Assert.Equal(0, UIControllerGame.Ushibov);

        UIControllerGame.isGameStart = true;
        // The same relative speed now counts as a bruise worth 8 + 3 and swaps in the bruised
        // sprite; a softer later hit of 5 restores the normal sprite.
        Hit(head, 8.7f, 8);
        Assert.Equal(1, UIControllerGame.Ushibov);
        Assert.Equal(8 + 3, UIControllerGame.ScoreGamePlay);
        Assert.Same(head.Ushib, headLook.sprite);
        Hit(head, 3, 5);
        Assert.Same(head.Normal, headLook.sprite);

        // At 12 the body fractures, adding 12 to reach 23; the same 12 on the head adds 22; a
        // further fracture at 16 raises the count to 3 but leaves the score at 45.
        Hit(body, 12.4f, 12);
        Assert.Equal(1, UIControllerGame.Perelomov);
        Assert.Equal(11 + 12, UIControllerGame.ScoreGamePlay);
        Assert.Same(body.Perelom, bodyLook.sprite);
        Hit(head, 12.4f, 12);
        Assert.Equal(11 + 12 + 22, UIControllerGame.ScoreGamePlay);
        Hit(head, 16, 16);
        Assert.Equal(3, UIControllerGame.Perelomov);
        Assert.Equal(45, UIControllerGame.ScoreGamePlay);
        // One Blood object exists per fracture so far.
        Step();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Blood").Length);

        PlayerPrefs.SetInt("Blood", 1);
        PlayerPrefs.SetInt("Car", 3);
        // The velocity is set and a frame run before each hit so the part carries that speed into
        // a collision with a static object.
        body.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 7);
        Step();
        Hit(body, 0, 0, staticThing: true);
        Assert.Equal(2, UIControllerGame.Ushibov);
        // With Car 3, a static hit at 7 is a bruise adding 7 + 20, and at 11 a fracture adding 11
        // + 20, for 103 in all.
        Assert.Equal(45 + 7 + 20, UIControllerGame.ScoreGamePlay);
        body.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 11);
        Step();
        Hit(body, 0, 0, staticThing: true);
        Assert.Equal(4, UIControllerGame.Perelomov);
        Assert.Equal(72 + 11 + 20, UIControllerGame.ScoreGamePlay);
        // With Blood set to 1, the new fracture spawns no further Blood object.
        Step();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Blood").Length);
    }

    [Fact]
    public void StickmanDamage_SlowMotionSoundsAndSkinSprite()
    {
        StickmanPart head = Part(true);
        SpriteRenderer look = head.GetComponent<SpriteRenderer>();
        FXPL fx = Add<FXPL>();
        fx.audUsh = Add<AudioSource>();
        fx.Ush = new AudioClip(1);
        fx.Per = new AudioClip(1);
        LevelUI("LVL1");
        PlayerPrefs.SetInt("Blood", 1);
        Step();
        UIControllerGame.isGameStart = true;
        // A bruise starts half-speed time and plays the Ush clip.
        Hit(head, 8, 8);
        Step();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Same(fx.Ush, fx.audUsh.clip);
        Assert.True(fx.audUsh.isPlaying);
        // A hit of 12 while that clip plays leaves Ush as the current clip.
        Hit(head, 0, 12);
        Step();
        Assert.Same(fx.Ush, fx.audUsh.clip);
        // After 100 frames time is back to full speed and the head shows its normal sprite again.
        Step(100);
        Assert.Equal(1f, Time.timeScale);
        Assert.Same(head.Normal, look.sprite);

        // Slowmo 1 and BGM 1 turn off the slow motion and the sounds, so a hit of 12 changes
        // neither.
        PlayerPrefs.SetInt("Slowmo", 1);
        PlayerPrefs.SetInt("BGM", 1);
        fx.audUsh.Stop();
        Hit(head, 0, 12);
        Step();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(fx.audUsh.isPlaying);

        // Replacing the sprite from outside makes the part adopt it as its Normal sprite on the
        // next frame.
        Sprite skin = new Sprite();
        look.sprite = skin;
        Step();
        Assert.Same(skin, head.Normal);
    }

    [Fact]
    public void EndOfRun_ScoreMoneyBestScoreRecordAndPanels()
    {
        UIControllerGame ui = LevelUI("LVL1");
        NewRecord fireworks = Add<NewRecord>();
        fireworks.Salut = new[] { EngineHost.Prefab(Obj()).transform, EngineHost.Prefab(Obj()).transform, EngineHost.Prefab(Obj()).transform };
        PlayerPrefs.SetInt("language", 1);
        PlayerPrefs.SetInt("BestScoreLVL2", 7);
        Step();
        // Win money sums 2 per fracture, 3 per bruise and a score part: 4 + 9 + 50 = 63 at a score
        // of 50, while at 140 the score part is 70.
        UIControllerGame.Perelomov = 2;
        UIControllerGame.Ushibov = 3;
        UIControllerGame.ScoreGamePlay = 50;
        Step();
        Assert.Equal(4 + 9 + 50, UIControllerGame.WinMoney);
        UIControllerGame.ScoreGamePlay = 140;
        Step();
        // The best score is stored under the level name, so BestScoreLVL1 becomes 485 while
        // BestScoreLVL2 keeps 7; language 0 switches the labels to Russian.
        Assert.Equal(485, UIControllerGame.ScoreGame);
        Assert.Equal(4 + 9 + 70, UIControllerGame.WinMoney);
        Assert.Equal("Score: 485", ui.ScoreText.text);
        Assert.Equal("Best: 485", ui.BestScoreText.text);
        Assert.Equal(485, PlayerPrefs.GetInt("BestScoreLVL1"));
        Assert.Equal(7, PlayerPrefs.GetInt("BestScoreLVL2"));
        PlayerPrefs.SetInt("language", 0);
        Step();
        Assert.Equal("Счет: 485", ui.ScoreText.text);

        // Ending the run pays the 83 win money into Money and shows the end panel with the
        // fracture count, the new-record text and a firework instance under NewRecord.
        UIControllerGame.isPlayerEnd = true;
        Step(2);
        Assert.Equal(83, PlayerPrefs.GetInt("Money"));
        Assert.Equal("83", ui.MoneyWin.text);
        Assert.Equal("2", ui.PerelomText.text);
        Assert.True(ui.EndPanel.activeSelf);
        Assert.False(ui.PanelMain.activeSelf);
        Assert.True(ui.NewRecordText.activeSelf);
        Assert.True(fireworks.transform.Find("New Game Object(Clone)") != null);

        // Each shop panel replaces the main panel while open, and closing it brings the main panel
        // back.
        ui.OpenShopSkin();
        Assert.True(ui.PanelShopSkin.activeSelf && !ui.PanelMain.activeSelf);
        ui.CloseShopSkin();
        ui.OpenShopCar();
        Assert.True(ui.PanelShopCar.activeSelf && !ui.PanelShopSkin.activeSelf);
        ui.CloseShopCar();
        Assert.True(ui.PanelMain.activeSelf && !ui.PanelShopCar.activeSelf);

        // In the editor scene a score of 400 under a best of 1000 shows no record, and the run
        // still pays 50 more money.
        Scene("Redactor", () => ui = LevelUI("Redactor"));
        PlayerPrefs.SetInt("BestScoreRedactor", 1000);
        UIControllerGame.ScoreGamePlay = 400;
        UIControllerGame.isPlayerEnd = true;
        Step();
        Assert.Equal(83 + 50, PlayerPrefs.GetInt("Money"));
        Assert.False(ui.NewRecordText.activeSelf);

        StickmanPart head = Part(true);
        UIControllerGame.isGameStop = false;
        UIControllerGame.isGameStart = true;
        Step();
        Hit(head, 8, 8);
        Step();
        Assert.Equal(0.5f, Time.timeScale);
        // Restarting the game returns a slowed time scale to 1.
        ui.RestartGame();
        Step(2);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CarDamage_TwoHardHitsFromOtherThingsBreakTheWheels()
    {
        Cars car = Car(true);
        GameObject wall = Obj();
        Step();
        // Impacts before the start and those from Player or Parts objects are ignored; wall
        // impacts of 10 and 11 along x leave both wheels running, and one more of 11 along y turns
        // both off.
        EngineHost.Collide(car.gameObject, wall, new Vector2(20, 0), Vector2.zero);
        UIControllerGame.isGameStart = true;
        EngineHost.Collide(car.gameObject, Obj(true, "Player"), new Vector2(20, 0), Vector2.zero);
        EngineHost.Collide(car.gameObject, Obj(true, "Parts"), new Vector2(20, 0), Vector2.zero);
        EngineHost.Collide(car.gameObject, wall, new Vector2(10, 0), Vector2.zero);
        EngineHost.Collide(car.gameObject, wall, new Vector2(11, 0), Vector2.zero);
        Step();
        Assert.True(car.wheel.enabled && car.wheel2.enabled);
        EngineHost.Collide(car.gameObject, wall, new Vector2(0, -11), Vector2.zero);
        Step();
        Assert.False(car.wheel.enabled || car.wheel2.enabled);
    }

    [Fact]
    public void Tnt_AFastBodySetsOffAShortLivedBlast()
    {
        // The blast template carries its own collider and audio, and MaxTime 1 sets how long it
        // stays active.
        GameObject blast = Obj();
        ExplosiveTnt explosive = Add<ExplosiveTnt>(blast);
        explosive.cl = Add<CircleCollider2D>(blast);
        explosive.aud = Audio(blast);
        explosive.MaxTime = 1;
        TNT tnt = Add<TNT>();
        tnt.Explosive = EngineHost.Prefab(blast);
        tnt.transform.position = new Vector3(4, 1, 0);
        Step();
        // A body at speed 2 leaves the TNT in place with no blast, while one falling at 3 destroys
        // it.
        EngineHost.Collide(tnt.gameObject, Body(2, 0).gameObject, Vector2.zero, Vector2.zero);
        Step();
        Assert.True(tnt != null);
        Assert.Null(UnityEngine.Object.FindObjectOfType<ExplosiveTnt>());

        EngineHost.Collide(tnt.gameObject, Body(0, -3).gameObject, Vector2.zero, Vector2.zero);
        Step();
        Assert.True(tnt == null);
        // The spawned copy sits at the TNT's x of 4, plays its sound and points cl at its own
        // collider, not the template's.
        ExplosiveTnt copy = UnityEngine.Object.FindObjectOfType<ExplosiveTnt>();
        Assert.Equal(4, copy.transform.position.x);
        Assert.True(copy.aud.isPlaying);
        Assert.Same(copy.GetComponent<CircleCollider2D>(), copy.cl);
        // Its collider is still on after 8 frames and off after 12, and the copy is gone 40 frames
        // later.
        Step(8);
        Assert.True(copy.cl.enabled);
        Step(4);
        Assert.False(copy.cl.enabled);
        Step(40);
        Assert.True(copy == null);
    }
}
