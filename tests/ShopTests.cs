/*
 * Checks where menu money comes from and goes: the rewarded-ad slot machine, interstitial
 * counting, level, car and skin purchases and coin purchases through PurchaseManager, plus skins,
 * poses, sound, language text and the post-processing material cache. Purchases read and write
 * Money and ownership keys in PlayerPrefs, and the tests read the same keys back. Network
 * reachability, ad loading and store payment are switched through EngineHost and
 * AndroidAppodealClient.nothingLoaded before the behaviour under test runs.
 */
using System;
using AppodealAds.Unity.Android;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;
using static Program;

public class ShopTests : World
{
    [Fact]
    public void RewardedAd_ShowsAdsButtonOpensSlotsAndSpinPaysThePrize()
    {
        MainMenuUI menu = Menu();
        Slots slots = Add<Slots>(menu.PanelSlots);
        slots.Slot1 = Obj(); slots.Slot2 = Obj(); slots.Slot3 = Obj();
        slots.Slot1txt = Obj(); slots.Slot2txt = Obj(); slots.Slot3txt = Obj();
        slots.collectBtn = Obj();
        slots.SpinBtn = Add<Animator>().gameObject;
        slots.TxtWinSlot1 = Add<Text>(); slots.TxtWinSlot2 = Add<Text>(); slots.TxtWinSlot3 = Add<Text>();
        slots.Money = Add<Text>();
        slots.aud = Audio();
        PlayerPrefs.SetInt("Money", 1000);
        // The fixed seed makes the reels and the prize repeatable, which the exact texts and the
        // 1095 below depend on.
        UnityEngine.Random.InitState(14);
        // With no network the ads button stays hidden; once reachable it appears within 260
        // frames.
        EngineHost.SetReachability(NetworkReachability.NotReachable);
        Step(260);
        Assert.False(menu.ShowAds.activeSelf);
        EngineHost.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
        Step(260);
        Assert.True(menu.ShowAds.activeSelf);

        // Opening the slots hides the ads button and shows the slots panel.
        menu.OpenSlots();
        Assert.False(menu.ShowAds.activeSelf);
        Assert.True(menu.PanelSlots.activeSelf);
        Step();
        slots.Spin();
        Assert.True(slots.SpinBtn.GetComponent<Animator>().GetBool("IsSpin"));
        // The collect button appears only after the reels stop, between 100 and 130 frames after
        // the spin.
        Step(100);
        Assert.False(slots.collectBtn.activeSelf);
        Step(30);
        Assert.True(slots.collectBtn.activeSelf);
        Assert.Equal("9\n0\n1", slots.TxtWinSlot1.text);
        Assert.Equal("8\n9\n0", slots.TxtWinSlot2.text);
        Assert.Equal("4\n5\n6", slots.TxtWinSlot3.text);
        // Collecting pays the prize into Money and closes the panel.
        slots.Collect();
        Assert.Equal(1095, PlayerPrefs.GetInt("Money"));
        Assert.False(menu.PanelSlots.activeSelf);
    }

    [Fact]
    public void RewardedAd_NothingLoadedKeepsAdsButtonHidden()
    {
        // When no ad has loaded, the button is still hidden after 300 frames.
        AndroidAppodealClient.nothingLoaded = true;
        MainMenuUI menu = Menu();
        Step(300);
        Assert.False(menu.ShowAds.activeSelf);
    }

    [Fact]
    public void EndOfRunAds_EveryFourthRestartOrMenuShowsAnInterstitial()
    {
        UIControllerGame ui = LevelUI("LVL1");
        EngineHost.RegisterScene("LVL1", () => { });
        Step();
        // Each restart or menu visit counts up in ADS; the fourth resets it to 0, which is when
        // the interstitial shows.
        ui.RestartGame();
        ui.GoMenu();
        ui.RestartGame();
        Assert.Equal(3, PlayerPrefs.GetInt("ADS"));
        ui.GoMenu();
        Assert.Equal(0, PlayerPrefs.GetInt("ADS"));

        // With ADS at 3 and no ad loaded, the counter stays at 3 instead of resetting.
        PlayerPrefs.SetInt("ADS", 3);
        AndroidAppodealClient.nothingLoaded = true;
        ui.RestartGame();
        Assert.Equal(3, PlayerPrefs.GetInt("ADS"));
    }

    [Fact]
    public void LevelSelect_BuysOnlyWithEnoughMoneyAndLoadsOwnedLevels()
    {
        BTNLVL level = Add<BTNLVL>();
        level.MyCost = 100;
        level.MyLVL = 2;
        level.Loock = Obj(false);
        level.costText = Add<Text>();
        // A level with no cost is unlocked at start, so LVL1 reads 1.
        BTNLVL free = Add<BTNLVL>();
        free.MyLVL = 1;
        PlayerPrefs.SetInt("Money", 99);
        Step();
        Assert.Equal("100", level.costText.text);
        Assert.True(level.Loock.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LVL1"));

        // With 99 money the level stays locked and nothing is spent.
        level.BuyThisObj();
        Assert.True(level.Loock.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("LVL2"));
        Assert.Equal(99, PlayerPrefs.GetInt("Money"));

        // Exactly 100 money buys it, leaving 0 and unlocking LVL2 without loading anything yet.
        PlayerPrefs.SetInt("Money", 100);
        level.BuyThisObj();
        Assert.False(level.Loock.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LVL2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.False(SplashUpDown.startTimer);

        // Pressing an owned level hands LVL2 to SplashUpDown and starts its timer, which performs
        // the load.
        level.BuyThisObj();
        Assert.Equal("LVL2", SplashUpDown.LoadedScene);
        Assert.True(SplashUpDown.startTimer);
    }

    [Fact]
    public void CarAndSkinShops_BuyThenSelectAndShowTheChosenOne()
    {
        ButtonShopCar car = Add<ButtonShopCar>();
        car.MyCost = 300;
        car.MyId = 2;
        car.Loock = Obj();
        // costText isn't assigned here; a Text named Text sits under the lock, and start logic
        // fills it with the cost of 300.
        Add<Text>(new GameObject("Text")).transform.SetParent(car.Loock.transform);
        ButtonShopSkin skin = Add<ButtonShopSkin>();
        skin.MyCost = 200;
        skin.MyId = 1;
        skin.Loock = Obj();
        skin.costText = Add<Text>();
        Step();
        Assert.Equal("300", car.costText.text);

        // With 299 the car stays locked while the 200 skin is bought, leaving 99.
        PlayerPrefs.SetInt("Money", 299);
        car.BuyThisObj();
        skin.BuyThisObj();
        Assert.True(car.Loock.activeSelf);
        Assert.False(skin.Loock.activeSelf);
        Assert.Equal(99, PlayerPrefs.GetInt("Money"));

        // The first press on the car buys it and sets Car2; the second selects it as Car 2; a
        // press on the owned skin selects Skin 1.
        PlayerPrefs.SetInt("Money", 300);
        car.BuyThisObj();
        Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
        car.BuyThisObj();
        skin.BuyThisObj();
        Assert.Equal(2, PlayerPrefs.GetInt("Car"));
        Assert.Equal(1, PlayerPrefs.GetInt("Skin"));

        // SetCars and SetSkins show only the entry at the saved index.
        SetCars cars = Add<SetCars>();
        cars.CarSet = new[] { Obj(), Obj(), Obj() };
        SetSkins skins = Add<SetSkins>();
        skins.SkinsSet = new[] { Obj(), Obj() };
        Step();
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(cars.CarSet, c => c.activeSelf));
        Assert.Equal(new[] { false, true }, Array.ConvertAll(skins.SkinsSet, s => s.activeSelf));
    }

    /// <summary>
    /// Fills each public GameObject field with a new sprite-renderer object and each Sprite[] field
    /// with two sprites, so the controller can apply skin index 0 or 1 without further setup.
    /// </summary>
    static StickmanController Stickman()
    {
        StickmanController man = Add<StickmanController>();
        foreach (System.Reflection.FieldInfo field in typeof(StickmanController).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(man, Add<SpriteRenderer>().gameObject);
            }
            else if (field.FieldType == typeof(Sprite[]))
            {
                field.SetValue(man, new[] { new Sprite(), new Sprite() });
            }
        }
        return man;
    }

    [Fact]
    public void Skin_StickmanWearsTheSavedSkinButNotOnSplash()
    {
        StickmanController man = null;
        // Skin 1 is applied to the head and legs in LVL1, but in Splash index 0 is shown.
        PlayerPrefs.SetInt("Skin", 1);
        Scene("LVL1", () => man = Stickman());
        Assert.Same(man.Heads[1], man.PlayerHead.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(man.LegDown[1], man.PlayerLegDown2.GetComponent<SpriteRenderer>().sprite);

        Scene("Splash", () => man = Stickman());
        Assert.Same(man.Heads[0], man.PlayerHead.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void BuyCoins_UnpaidCreditsNothingPaidCreditsEachAmountOnce()
    {
        PurchaseManager store = null;
        // One delegate builds both the store and the coin handler, so the menu can be rebuilt
        // later with the same setup.
        Action menu = () =>
        {
            store = Add<PurchaseManager>();
            Add<BuyCoins>();
        };
        Scene("MainMenu", menu);
        // An unpaid purchase logs the decline and adds nothing.
        store.BuyConsumable("coin10000");
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Contains("Purchase of coin10000 failed: PaymentDeclined", EngineHost.Log);

        // Once payment succeeds, each coin product adds its amount; an unknown product id adds
        // nothing.
        EngineHost.SetStoreTakesPayment(true);
        store.BuyConsumable("coin10000");
        Assert.Equal(10000, PlayerPrefs.GetInt("Money"));
        store.BuyConsumable("coin15000");
        Assert.Equal(25000, PlayerPrefs.GetInt("Money"));
        store.BuyConsumable("coin300000");
        Assert.Equal(325000, PlayerPrefs.GetInt("Money"));
        store.BuyConsumable("coin5");
        Assert.Equal(325000, PlayerPrefs.GetInt("Money"));

        // After the menu scene is rebuilt, a purchase still adds 10000 only once.
        Scene("MainMenu", menu);
        store.BuyConsumable("coin10000");
        Assert.Equal(335000, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void Pose_IndexWrapsAndOnlyTheChosenPoseShows()
    {
        Add<PoseButton>();
        SetCurPose pose = Add<SetCurPose>();
        pose.Poses = new[] { Obj(), Obj(false), Obj(false) };
        Step();
        PoseButton button = UnityEngine.Object.FindObjectOfType<PoseButton>();
        // With three poses, stepping down from 0 wraps to 2 and stepping up from 2 wraps to 0.
        button.SetMinus();
        Assert.Equal(2, PoseButton._Pose);
        button.SetPlus();
        Assert.Equal(0, PoseButton._Pose);
        // One more step selects pose 1, and after a frame only that pose is active.
        button.SetPlus();
        Step();
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(pose.Poses, p => p.activeSelf));
    }

    [Fact]
    public void Sound_PlaysOnlyWhileOnAndCarPitchFollowsThePlayer()
    {
        BGM music = Add<BGM>();
        music.aud = Audio();
        BTNClick click = Add<BTNClick>();
        click.aud = Audio();
        AudioSource engine = Audio();
        Add<CarSound>(engine.gameObject);
        Rigidbody2D player = Body(20, 0, "Player");
        // Before BGM is set to 1 the music plays; the engine pitch follows the player's speed, 2
        // at 20, 3 at 40 and 0.1 at rest.
        Step();
        Assert.True(music.aud.isPlaying);
        Assert.Equal(2f, engine.pitch, 3);
        player.velocity = new Vector2(0, 40);
        Step();
        Assert.Equal(3f, engine.pitch);
        player.velocity = Vector2.zero;
        Step();
        Assert.Equal(0.1f, engine.pitch);

        // BGM 1 means sound off: PlayStop stops the music and clicks stay silent until BGM is 0
        // again.
        PlayerPrefs.SetInt("BGM", 1);
        music.PlayStop();
        click.Click();
        Assert.False(music.aud.isPlaying);
        Assert.False(click.aud.isPlaying);
        PlayerPrefs.SetInt("BGM", 0);
        click.Click();
        Assert.True(click.aud.isPlaying);
    }

    [Fact]
    public void Language_TextFollowsTheSavedLanguage()
    {
        TextLanguage label = Add<TextLanguage>(Add<Text>().gameObject);
        label.RusText = "Старт";
        label.EngText = "Start";
        // Before language is set to 1 the Russian text is shown; after that the English text
        // appears on the next frame.
        Step();
        Assert.Equal("Старт", label.GetComponent<Text>().text);
        PlayerPrefs.SetInt("language", 1);
        Step();
        Assert.Equal("Start", label.GetComponent<Text>().text);
    }

    [Fact]
    public void PostProcessing_OneMaterialPerShaderUntilDisposed()
    {
        EngineHost.RegisterShader("Hidden/Post FX/Bloom");
        // The factory caches one material per shader name, naming it PostFX - plus the last path
        // segment and marking it DontSave.
        MaterialFactory factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);

        // An unregistered shader name throws ArgumentException; once registered, the same name
        // works.
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Grain"));
        EngineHost.RegisterShader("Hidden/Post FX/Grain");
        Assert.Equal("PostFX - Grain", factory.Get("Hidden/Post FX/Grain").name);

        // Dispose destroys the cached materials, so after a frame the old one compares equal to
        // null and Get makes a new one.
        factory.Dispose();
        Step();
        Assert.True(bloom == null);
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }
}
