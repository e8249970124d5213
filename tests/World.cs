using System;
using UnityEngine;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a fresh world and builds what its scene would hold.
/// </summary>
public abstract class World
{
    protected World()
    {
        EngineHost.NewWorld();
        UIControllerGame.isGameStart = UIControllerGame.isGameStop = UIControllerGame.isPlayerEnd = false;
        SplashUpDown.startTimer = false;
        RedactorController.isRedactor = UIRedactor.isTopOpened = UIRedactor.isBottomOpened = false;
    }

    protected static AudioSource Audio(GameObject go = null)
    {
        AudioSource source = Add<AudioSource>(go);
        source.clip = new AudioClip(1);
        return source;
    }

    protected static Rigidbody2D Body(float x, float y, string tag = "Untagged")
    {
        Rigidbody2D body = Add<Rigidbody2D>(Obj(true, tag));
        body.velocity = new Vector2(x, y);
        return body;
    }

    protected static void Step(int frames = 1)
    {
        EngineHost.Step(frames);
    }

    /// <summary>
    /// Loads a scene that build makes, as the engine would at the end of a frame.
    /// </summary>
    protected static void Scene(string name, Action build)
    {
        EngineHost.RegisterScene(name, build);
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
        Step(2);
    }

    /// <summary>
    /// A press of mouse button 0 at a world point, seen by a camera of size 5 at the origin.
    /// </summary>
    protected static void Click(float x, float y, bool down = true)
    {
        EngineHost.SetMouse(new Vector3(960 + x * 108, 540 + y * 108, 0), down);
        Step();
    }

    protected static Camera MainCamera(float x = 0, float y = 0)
    {
        Camera camera = Add<Camera>(Obj(true, "MainCamera"));
        camera.transform.position = new Vector3(x, y, -10);
        return camera;
    }
}
