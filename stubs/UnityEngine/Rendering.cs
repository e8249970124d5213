// Stand-in for the Unity engine, which is a host and is not rebuilt here: cameras, sprites, lines,
// shaders, materials, sound and animators, with nothing drawn or heard. Sprites and audio clips are
// blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        /// <summary>
        /// The enabled Camera on an active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// For an orthographic camera centred on its position.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * unit, centre.y + (position.y - Screen.height / 2f) * unit, centre.z + position.z);
        }
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public sealed class LineRenderer : Component
    {
        private Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public sealed class Shader : Object
    {
        internal static readonly Dictionary<string, Shader> registered = new Dictionary<string, Shader>();

        internal Shader()
        {
        }

        /// <summary>
        /// The shader the host registered under that name, else null.
        /// </summary>
        public static Shader Find(string name)
        {
            return registered.TryGetValue(name, out Shader shader) ? shader : null;
        }
    }

    public sealed class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(float length)
        {
            this.length = length;
        }

        public float length { get; }
    }

    /// <summary>
    /// No sound device: a clip counts as playing from Play until Stop or until its length has
    /// passed.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        private bool playing;
        private float playedAt;

        public AudioClip clip { get; set; }

        public float pitch { get; set; } = 1f;

        public bool playOnAwake { get; set; } = true;

        public bool isPlaying => playing && clip != null && Time.unscaledTime - playedAt < clip.length;

        public void Play()
        {
            playing = true;
            playedAt = Time.unscaledTime;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    /// <summary>
    /// Keeps the parameters it is given; nothing is animated.
    /// </summary>
    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object v) && (bool)v;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            return parameters.TryGetValue(name, out object v) ? (int)v : 0;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
    }
}
