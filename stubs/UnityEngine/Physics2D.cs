// Stand-in for the Unity engine, which is a host and is not rebuilt here: 2D bodies, joints, colliders
// and queries, without a simulation. Collisions are delivered by the host (EngineHost.Collide).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public float mass { get; set; } = 1f;

        public RigidbodyType2D bodyType { get; set; }

        public bool isKinematic
        {
            get => bodyType == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>
        /// A Dynamic body gains force / mass over one fixed step; other bodies do not move.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                // Velocity changes here at once, by force / mass times one fixed step, whereas
                // Unity accumulates the force and applies it in its next physics step, so velocity
                // read straight after the call differs.
                velocity += force / mass * Engine.FixedStep;
            }
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed { get; set; }

        public float maxMotorTorque { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }

    public sealed class WheelJoint2D : Joint2D
    {
        public JointMotor2D motor { get; set; }
    }

    public sealed class HingeJoint2D : Joint2D
    {
    }

    public abstract class Collider2D : Behaviour
    {
        /// <summary>
        /// Where the segment a..b, in the collider's own space, first enters it, as a fraction of
        /// its length; -1 when it misses.
        /// </summary>
        internal abstract float Cross(Vector2 a, Vector2 b);
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal override float Cross(Vector2 a, Vector2 b)
        {
            float enter = 0, leave = 1;
            float[] from = { a.x, a.y }, step = { b.x - a.x, b.y - a.y }, half = { size.x / 2, size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (step[i] == 0)
                {
                    if (Math.Abs(from[i]) > half[i])
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (-half[i] - from[i]) / step[i], t2 = (half[i] - from[i]) / step[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave ? enter : -1;
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override float Cross(Vector2 a, Vector2 b)
        {
            Vector2 d = b - a;
            float qa = d.x * d.x + d.y * d.y, qb = 2 * (a.x * d.x + a.y * d.y), qc = a.x * a.x + a.y * a.y - radius * radius;
            if (qc <= 0)
            {
                return 0;
            }
            float disc = qb * qb - 4 * qa * qc;
            if (qa == 0 || disc < 0)
            {
                return -1;
            }
            float t = (-qb - (float)Math.Sqrt(disc)) / (2 * qa);
            return t >= 0 && t <= 1 ? t : -1;
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    public sealed class Collision2D
    {
        internal Collision2D(GameObject other, Vector2 relativeVelocity, Vector2 point)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            // There is always exactly one contact, at the point the host passed, whereas Unity can
            // report several contact points for one collision.
            contacts = new[] { new ContactPoint2D { point = point } };
        }

        public GameObject gameObject { get; }

        public Transform transform => gameObject.transform;

        public Vector2 relativeVelocity { get; }

        public ContactPoint2D[] contacts { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly List<(int, int)> ignoredLayers = new List<(int, int)>();

        /// <summary>
        /// Only recorded: nothing is simulated.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayers.Add((layer1, layer2));
        }

        /// <summary>
        /// With a zero direction this is a point query: the collider under origin.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // This casts only 100000 units along direction, whereas Unity's Raycast defaults to an
            // unlimited distance.
            return Linecast(origin, origin + direction.normalized * 100000f);
        }

        /// <summary>
        /// The nearest enabled collider of an active object that the segment crosses.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (GameObject go in Engine.ActiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is Collider2D collider && collider.enabled && !collider.destroyed)
                    {
                        float t = collider.Cross(go.transform.InverseTransformPoint(start), go.transform.InverseTransformPoint(end));
                        if (t >= 0 && t < nearest)
                        {
                            nearest = t;
                            hit.collider = collider;
                        }
                    }
                }
            }
            return hit;
        }
    }
}
