/*
 * Exercises the splash, fade and main-menu screens by building scenes from components, advancing
 * frames with Step and reading back PlayerPrefs, sprites and active flags. Scene loads are
 * observed through counters registered with EngineHost.RegisterScene, which each test checks stay
 * at zero until the expected moment and then reach exactly one. Menu, Fade and Bonus supply
 * prepared objects, and the panel tests step at least one frame so start logic has run before any
 * button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class MenuTests : World
{
    [Fact]
    public void Splash_FadesOutHidesThenFadesInAndLoadsItsScene()
    {
        SplashScene splash = Add<SplashScene>();
        splash.img = Add<Image>().gameObject;
        splash.txt = Add<Text>().gameObject;
        splash.LoadedScene = "MainMenu";
        splash.timeToSplash = 3;
        SplashKosti kosti = Add<SplashKosti>();
        kosti.audUsh = Add<AudioSource>();
        kosti.Ush = new AudioClip(0.01f);
        int built = 0;
        EngineHost.RegisterScene("MainMenu", () => built++);

        // After 60 frames the image must be both hidden and nearly transparent, so the fade-out
        // has finished before the sound cues begin.
        Step(60);
        Assert.False(splash.img.activeSelf);
        Assert.True(splash.img.GetComponent<Image>().color.a < 0.01f);

        // The clip is shorter than a frame, so it plays after a frame only if it started in it.
        var started = new List<float>();
        for (int frame = 60; frame < 150; frame++)
        {
            Step();
            if (kosti.audUsh.isPlaying)
            {
                started.Add(kosti.i);
            }
        }
        Assert.Equal(3, started.Count);
        float[] moments = { 2f, 2.3f, 2.8f };
        for (int k = 0; k < 3; k++)
        {
            // Each start time must fall in the frame that crossed its moment: with a deltaTime of
            // 0.02, a recorded 2.31 passes for 2.3 while 2.33 fails.
            Assert.True(started[k] > moments[k] && started[k] - Time.deltaTime <= moments[k], $"{started[k]}");
        }
        // The image is back after 30 more frames but nothing is built yet; the load follows within
        // the next 40 frames, and only once.
        Step(30);
        Assert.True(splash.img.activeSelf);
        Assert.Equal(0, built);
        Step(40);
        Assert.Equal(1, built);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void SceneChange_LoadsOnceAfterStartTimerAndTimeToSplash()
    {
        SplashUpDown fade = Fade();
        fade.timeToSplash = 1;
        int built = 0;
        EngineHost.RegisterScene("LVL1", () => built++);

        // Without startTimer the fade never loads anything, however many frames run.
        Step(200);
        Assert.False(fade.img.activeSelf);
        Assert.Equal(0, built);

        SplashUpDown.LoadedScene = "LVL1";
        SplashUpDown.startTimer = true;
        // Loading waits on both the start timer and timeToSplash: nothing is built after 45
        // frames, exactly one build happens by 145, and startTimer is cleared so it cannot fire
        // again.
        Step(45);
        Assert.Equal(0, built);
        Step(100);
        Assert.Equal(1, built);
        Assert.Equal("LVL1", Application.loadedLevelName);
        Assert.False(SplashUpDown.startTimer);
    }

    [Fact]
    public void MainMenuStart_SetsLanguageDayBonusIconsAndCameraSize()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        MainMenuUI menu = null;
        // Each launch rebuilds the MainMenu scene, so start logic reads the prefs set just before
        // it.
        Action launch = () => Scene("MainMenu", () => menu = Menu());
        try
        {
            // A Russian UI culture maps to language 0 and an English one to 1; the first run also
            // shows the day bonus, sets Day to 1, stores today's day in TheDay and defaults
            // Camsize to 5.
            CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
            launch();
            Assert.Equal(0, PlayerPrefs.GetInt("language"));
            Assert.True(menu.PanelDayBonus.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("Day"));
            Assert.Equal(DateTime.Today.Day, PlayerPrefs.GetInt("TheDay"));
            Assert.Equal(5f, PlayerPrefs.GetFloat("Camsize"));
            Assert.Same(menu.On, menu.SoundBtn.sprite);

            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            // BGM 1 means sound off, shown with the Off sprite, and a saved Camsize of 9 is loaded
            // into the slider; on the same day the bonus panel stays hidden.
            PlayerPrefs.SetInt("BGM", 1);
            PlayerPrefs.SetFloat("Camsize", 9);
            launch();
            Assert.Equal(1, PlayerPrefs.GetInt("language"));
            Assert.False(menu.PanelDayBonus.activeSelf);
            Assert.Same(menu.Off, menu.SoundBtn.sprite);
            Assert.Same(menu.On, menu.SlowmoBtn.sprite);
            Assert.Equal(9f, menu.CamSize.value);

            // Today's day mod 28 plus 1 always differs from today and stays within 1..28, e.g. day
            // 28 gives 1 and day 31 gives 4, so the bonus is due again; a saved Day of 6 comes
            // back as 1.
            PlayerPrefs.SetInt("TheDay", DateTime.Today.Day % 28 + 1);
            PlayerPrefs.SetInt("Day", 6);
            launch();
            Assert.True(menu.PanelDayBonus.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("Day"));
        }
        finally
        {
            // CurrentUICulture is shared by the thread, so it is restored even when an assertion
            // fails.
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void Settings_TogglesFlipSavedValuesAndIconsAndSliderIsSaved()
    {
        MainMenuUI menu = Menu();
        Step();
        // Each toggle writes 1 with the Off icon on the first press and 0 with the On icon on the
        // second, so a press pair returns it to where it began.
        var toggles = new (Action press, string key, Image icon)[]
        {
            (menu.BGMOnOff, "BGM", menu.SoundBtn),
            (menu.BloobOnOff, "Blood", menu.BloodBtn),
            (menu.SlowmoOnOff, "Slowmo", menu.SlowmoBtn),
        };
        foreach (var toggle in toggles)
        {
            toggle.press();
            Assert.Equal(1, PlayerPrefs.GetInt(toggle.key));
            Assert.Same(menu.Off, toggle.icon.sprite);
            toggle.press();
            Assert.Equal(0, PlayerPrefs.GetInt(toggle.key));
            Assert.Same(menu.On, toggle.icon.sprite);
        }

        // The slider value is saved only when CamSizeFunc runs; a CameraSize added to the main
        // camera applies the saved 3 as its orthographic size on the next frame.
        menu.CamSize.value = 3;
        menu.CamSizeFunc();
        Assert.Equal(3f, PlayerPrefs.GetFloat("Camsize"));
        Camera level = Add<CameraSize>(MainCamera().gameObject).GetComponent<Camera>();
        Step();
        Assert.Equal(3f, level.orthographicSize);
    }

    [Fact]
    public void Navigation_OnePanelAtATimeEditorLinksQuitAndMoney()
    {
        MainMenuUI menu = Menu();
        Fade();
        EngineHost.RegisterScene("Redactor", () => { });
        Step(60);
        // The order matches the expected flag arrays below: opening one panel hides the other
        // three.
        GameObject[] panels = { menu.PanelMain, menu.PanelLVL, menu.PanelSettings, menu.PanelSlots };

        menu.OpenLVL();
        Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(panels, p => p.activeSelf));
        menu.OpenSettings();
        Assert.Equal(new[] { false, false, true, false }, Array.ConvertAll(panels, p => p.activeSelf));
        menu.BackTomainMenu();
        Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(panels, p => p.activeSelf));

        // The money shortcut stores 1000000, and the label shows it after the next frame.
        menu.SetMoneyBTN();
        Step();
        Assert.Equal(1000000, PlayerPrefs.GetInt("Money"));
        Assert.Equal("1000000", menu.MoneyText.text);

        menu.OpenGoogleApp();
        menu.OpenYoutube();
        menu.OpenDALTATRO();
        // Each link call logs one OpenURL line containing a scheme, so three calls give three
        // entries; the targets themselves aren't checked.
        Assert.Equal(3, EngineHost.Log.Count(line => line.StartsWith("OpenURL ") && line.Contains("://")));

        // With the Fade object present, the editor scene is loaded within 100 frames.
        menu.LoadRedactor();
        Step(100);
        Assert.Equal("Redactor", Application.loadedLevelName);

        menu.Exit();
        Assert.True(EngineHost.HasQuit);
    }

    [Fact]
    public void DailyBonus_OneBoxShowsAPrizeAndCollectAddsIt()
    {
        DayBonus bonus = Bonus();
        PlayerPrefs.SetInt("Day", 2);
        PlayerPrefs.SetInt("Money", 100);
        // Start appends the saved day number to the existing label, giving "Day 2", and keeps the
        // collect button hidden until a box is opened.
        bonus.Day.text = "Day";
        Step(5);
        Assert.False(bonus.ButtonCollect.activeSelf);
        Assert.Equal("Day 2", bonus.Day.text);

        bonus.SetBonus3();
        int prize = bonus.WinMoney;
        Assert.Contains(prize, new[] { 500, 1000, 1500, 2000, 2500 });
        Assert.Equal(prize.ToString(), bonus.T3.text);
        Assert.False(bonus.B3.activeSelf);
        Assert.True(bonus.ButtonCollect.activeSelf);

        // Once one box is open, another stays closed and blank, so only one prize can be won.
        bonus.SetBonus1();
        Assert.True(bonus.B1.activeSelf);
        Assert.Equal("", bonus.T1.text);

        // Collecting adds the prize to Money, moves Day on by one and hides the bonus object.
        bonus.Collect();
        Assert.Equal(100 + prize, PlayerPrefs.GetInt("Money"));
        Assert.Equal(3, PlayerPrefs.GetInt("Day"));
        Assert.False(bonus.gameObject.activeSelf);
    }
}
