// Does the engine's part for one play-through: builds the MainMenu and LVL1 scenes from the game's
// components with the values their inspectors would hold (blank placeholder art), steps frames,
// presses buttons by calling their handlers and delivers collisions. The scripts compute the rest.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The scene builders below set these when SceneManager.LoadScene runs them, so each stays null
    /// until its scene has loaded; Main then reads them to press buttons and print results.
    /// </summary>
    static MainMenuUI menu;
    static DayBonus bonus;
    static BTNLVL level1;
    static ButtonStart startButton;
    static Cars car;
    static StickmanPart head, body;

    /// <summary>
    /// Each call makes a new object; with active false it starts inactive, as the closed panels do.
    /// </summary>
    public static GameObject Obj(bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject { tag = tag };
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Without an object the component gets a fresh active one, so every Add&lt;Text&gt;() or
    /// Add&lt;Image&gt;() here sits on a separate object.
    /// </summary>
    public static T Add<T>(GameObject go = null) where T : Component
    {
        return (go ?? Obj()).AddComponent<T>();
    }

    public static SplashUpDown Fade()
    {
        SplashUpDown fade = Add<SplashUpDown>();
        fade.img = Add<Image>().gameObject;
        fade.txt = Add<Text>().gameObject;
        fade.timeToSplash = 0.5f;
        return fade;
    }

    /// <summary>
    /// The main menu with its panels, toggle icons, money label and camera size slider.
    /// </summary>
    public static MainMenuUI Menu()
    {
        MainMenuUI main = Add<MainMenuUI>();
        main.PanelMain = Obj();
        main.PanelLVL = Obj();
        main.PanelSettings = Obj();
        // These start inactive and nothing in this program activates them, so an active
        // PanelDayBonus after loading means a script opened it.
        main.PanelSlots = Obj(false);
        main.PanelDayBonus = Obj(false);
        main.ShowAds = Obj(false);
        main.On = new Sprite();
        main.Off = new Sprite();
        main.SoundBtn = Add<Image>();
        main.SlowmoBtn = Add<Image>();
        main.BloodBtn = Add<Image>();
        main.MoneyText = Add<Text>();
        main.CamSize = Add<Slider>();
        main.CamSize.value = 5;
        return main;
    }

    /// <summary>
    /// A level's UI controller with every panel, button and label its inspector holds.
    /// </summary>
    public static UIControllerGame LevelUI(string level)
    {
        UIControllerGame ui = Add<UIControllerGame>();
        ui.LVLName = level;
        // GetFields() with no flags returns only public fields, static ones included, for which
        // SetValue ignores ui. Each GameObject field gets a fresh active object and each Text
        // field a fresh Text; fields of other types, such as LVLName, keep their values.
        foreach (System.Reflection.FieldInfo field in typeof(UIControllerGame).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(ui, Obj());
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(ui, Add<Text>());
            }
        }
        return ui;
    }

    static void MainMenu()
    {
        menu = Menu();
        // DayBonus goes onto the inactive day bonus panel object itself, not onto a new object.
        bonus = Bonus(menu.PanelDayBonus);

        level1 = Add<BTNLVL>();
        level1.transform.SetParent(menu.PanelLVL.transform);
        level1.MyLVL = 1;
        level1.Loock = Obj(false);
        level1.costText = Add<Text>();
        Fade();
    }

    /// <summary>
    /// The day bonus on its panel, with five covered boxes, their prize labels, the day label and
    /// the collect button.
    /// </summary>
    public static DayBonus Bonus(GameObject panel = null)
    {
        DayBonus box = Add<DayBonus>(panel);
        box.T1 = Add<Text>(); box.T2 = Add<Text>(); box.T3 = Add<Text>(); box.T4 = Add<Text>(); box.T5 = Add<Text>();
        box.Day = Add<Text>();
        box.B1 = Obj(); box.B2 = Obj(); box.B3 = Obj(); box.B4 = Obj(); box.B5 = Obj();
        box.ButtonCollect = Obj();
        return box;
    }

    /// <summary>
    /// A stickman body part with its body, its sprite and the bruise and fracture sprites.
    /// </summary>
    public static StickmanPart Part(bool isHead)
    {
        // The body, the part script and the sprite renderer share one object tagged "Parts".
        GameObject partObject = Add<Rigidbody2D>(Obj(true, "Parts")).gameObject;
        StickmanPart part = Add<StickmanPart>(partObject);
        part.isHead = isHead;
        part.isBody = !isHead;
        Add<SpriteRenderer>(partObject).sprite = part.Normal = new Sprite();
        part.Ushib = new Sprite();
        part.Perelom = new Sprite();
        return part;
    }

    /// <summary>
    /// A car body with two wheel joints, each holding a wheel body.
    /// </summary>
    public static Cars Car(bool twoWheels)
    {
        // The car script and both wheel joints share the car body's object, while each joint's
        // connected wheel body gets an object of its own.
        Cars newCar = Add<Cars>(Add<Rigidbody2D>().gameObject);
        newCar.maxSpeed = 500;
        newCar.Is2Wheel = twoWheels;
        newCar.wheel = Add<WheelJoint2D>(newCar.gameObject);
        newCar.wheel2 = Add<WheelJoint2D>(newCar.gameObject);
        newCar.wheel.connectedBody = Add<Rigidbody2D>();
        newCar.wheel2.connectedBody = Add<Rigidbody2D>();
        return newCar;
    }

    static void Level1()
    {
        // The controller is not kept, because Main reads its results through static fields of
        // UIControllerGame.
        LevelUI("LVL1");
        startButton = Add<ButtonStart>();
        startButton.BTNStart = Add<Image>();

        car = Car(true);
        head = Part(true);
        body = Part(false);
        IgnoreCollision stickman = Add<IgnoreCollision>();
        stickman.Parts = new[] { body.transform, head.transform };

        NewRecord fireworks = Add<NewRecord>();
        // One prefab, taken out of the scene, fills all three Salut entries.
        Transform salute = EngineHost.Prefab(Obj()).transform;
        fireworks.Salut = new[] { salute, salute, salute };
        Fade();
    }

    /// <summary>
    /// Sends target a collision from a new body moving left at otherSpeed, with relative velocity
    /// (relativeSpeed, 0) at target's position. For example, Hit(head, 8, 8) gives the other body a
    /// velocity of (-8, 0) and a relative velocity of (8, 0). Each call leaves that body in the
    /// scene.
    /// </summary>
    static void Hit(GameObject target, float otherSpeed, float relativeSpeed)
    {
        Rigidbody2D other = Add<Rigidbody2D>();
        other.velocity = new Vector2(-otherSpeed, 0);
        EngineHost.Collide(target, other.gameObject, new Vector2(relativeSpeed, 0), target.transform.position);
    }

    static void Main()
    {
        // This must come first: it empties PlayerPrefs, so every saved key reads 0 and the run
        // starts as a first launch.
        EngineHost.NewWorld();
        EngineHost.RegisterScene("MainMenu", MainMenu);
        EngineHost.RegisterScene("LVL1", Level1);
        // From here on, Resources.Load("Blood") returns this prefab.
        EngineHost.RegisterAsset("Blood", EngineHost.Prefab(Obj()));

        SceneManager.LoadScene("MainMenu");
        // With deltaTime at 0.02 s and the timeScale of 1 that NewWorld sets, 60 frames are 1.2 s
        // of game time.
        EngineHost.Step(60);
        Console.WriteLine("Day bonus panel open on first launch: " + menu.PanelDayBonus.activeSelf);
        bonus.SetBonus1();
        bonus.Collect();
        Console.WriteLine("Day bonus won: " + bonus.WinMoney);

        menu.OpenLVL();
        EngineHost.Step();
        level1.BuyThisObj();
        // At timeScale 1, these 100 frames are 2 s before the loaded scene name is read.
        EngineHost.Step(100);
        Console.WriteLine("Scene loaded: " + Application.loadedLevelName);

        // The button is held for 25 frames (0.5 s if timeScale is still 1) and then released, and
        // Force is read two frames after the release.
        startButton.PressedTrue();
        EngineHost.Step(25);
        startButton.PressedFalse();
        EngineHost.Step(2);
        Console.WriteLine("Charge at release: " + ButtonStart.Force.ToString("0.00") + ", wheel motor speed: " + car.wheel.motor.motorSpeed);

        // Relative speeds of 8, 12 and 15 go to the head, the body and the car in that order,
        // before two more frames run.
        Hit(head.gameObject, 8, 8);
        Hit(body.gameObject, 12, 12);
        Hit(car.gameObject, 15, 15);
        EngineHost.Step(2);
        Console.WriteLine("Car health after a hard hit: " + car.Health);

        UIControllerGame.isPlayerEnd = true;
        EngineHost.Step(2);
        Console.WriteLine("Bruises: " + UIControllerGame.Ushibov);
        Console.WriteLine("Fractures: " + UIControllerGame.Perelomov);
        Console.WriteLine("Score: " + UIControllerGame.ScoreGame);
        Console.WriteLine("Best score: " + PlayerPrefs.GetInt("BestScoreLVL1"));
        Console.WriteLine("Money won: " + UIControllerGame.WinMoney);
        Console.WriteLine("Balance: " + PlayerPrefs.GetInt("Money"));
    }
}
