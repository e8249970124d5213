// Stand-in for the Unity engine, which is a host and is not rebuilt here: the host-side calls that are
// not engine API. Only the example and the tests use them, to do what the engine's player would: start
// a fresh world, register scenes and assets, step frames, set the screen, the mouse and the network,
// and deliver collisions.
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Android;
using UnityEngine.Purchasing;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Forgets every object, scene, asset, saved setting and log line, and puts time, screen,
        /// input, network and the ad and store stand-ins back to their defaults.
        /// </summary>
        public static void NewWorld()
        {
            Engine.Clear();
            Resources.assets.Clear();
            Shader.registered.Clear();
            Physics2D.ignoredLayers.Clear();
            Debug.lines.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            Time.time = Time.unscaledTime = Time.deltaTime = 0;
            Screen.width = 1920;
            Screen.height = 1080;
            Input.mousePosition = Vector3.zero;
            Input.down = Input.up = false;
            Application.loadedLevelName = "";
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.persistentDataPath = null;
            AndroidAppodealClient.nothingLoaded = false;
            UnityPurchasing.takesPayment = false;
        }

        /// <summary>
        /// SceneManager.LoadScene(name) runs build, which creates the scene's objects.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        /// <summary>
        /// What Resources.Load returns for that name.
        /// </summary>
        public static void RegisterAsset(string name, Object asset)
        {
            Resources.assets[name] = asset;
        }

        public static Shader RegisterShader(string name)
        {
            return Shader.registered[name] = new Shader { name = name };
        }

        /// <summary>
        /// Takes a built object and its children out of the scene, as a prefab asset: it gets no
        /// messages and is only copied by Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject root)
        {
            root.isAsset = true;
            Engine.objects.Remove(root);
            foreach (Transform child in root.transform.children)
            {
                Prefab(child.gameObject);
            }
            return root;
        }

        /// <summary>
        /// Steps frames until they are done or the application quits.
        /// </summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !Engine.quit; i++)
            {
                Engine.Step();
            }
        }

        /// <summary>
        /// The mouse for the next frame: its screen position, and whether button 0 goes down or up.
        /// </summary>
        public static void SetMouse(Vector3 position, bool down = false, bool up = false)
        {
            Input.mousePosition = position;
            Input.down = down;
            Input.up = up;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetReachability(NetworkReachability reachability)
        {
            Application.internetReachability = reachability;
        }

        /// <summary>
        /// Whether the store stand-in takes payment; it answers unpaid until a test sets this.
        /// </summary>
        public static void SetStoreTakesPayment(bool takesPayment)
        {
            UnityPurchasing.takesPayment = takesPayment;
        }

        public static void SetPersistentDataPath(string path)
        {
            Application.persistentDataPath = path;
        }

        /// <summary>
        /// What the physics engine would report to target when other hits it.
        /// </summary>
        public static void Collide(GameObject target, GameObject other, Vector2 relativeVelocity, Vector2 point)
        {
            target.SendMessage("OnCollisionEnter2D", new Collision2D(other, relativeVelocity, point));
        }

        public static bool HasQuit => Engine.quit;

        public static IReadOnlyList<string> Log => Debug.lines;
    }
}
