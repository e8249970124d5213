// Stand-in for the Unity engine, which is a host and is not rebuilt here: the base of every engine
// object. A destroyed object compares equal to null, as in the engine.
namespace UnityEngine
{
    public enum HideFlags
    {
        None,
        DontSave
    }

    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public HideFlags hideFlags { get; set; }

        /// <summary>
        /// Takes effect at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Engine.Instantiate(original, null);
            Transform root = Engine.TransformOf(copy);
            root.position = position;
            root.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Engine.Instantiate(original, parent);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.ActiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is T found)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (a is null)
            {
                return b is null || b.destroyed;
            }
            if (b is null)
            {
                return a.destroyed;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
