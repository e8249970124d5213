// Stand-in for the Unity engine, which is a host and is not rebuilt here: position, rotation and scale
// through the parent chain. Rotation is 2D: world angles add up along the chain and only z turns
// positions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localEuler;

        internal Transform()
        {
        }

        public Transform parent { get; private set; }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        /// <summary>
        /// World angles, each normalised to 0..360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 e = WorldEuler;
                return new Vector3(Normalise(e.x), Normalise(e.y), Normalise(e.z));
            }
            set => localEuler = parent == null ? value : value - parent.WorldEuler;
        }

        public Quaternion rotation
        {
            get => new Quaternion(eulerAngles);
            set => eulerAngles = value.eulerAngles;
        }

        public Vector3 right => Turn(Vector3.right, WorldEuler.z);

        private Vector3 WorldEuler => parent == null ? localEuler : parent.WorldEuler + localEuler;

        private Vector3 LossyScale => parent == null ? localScale : Vector3.Scale(parent.LossyScale, localScale);

        /// <summary>
        /// Keeps the world position and rotation.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Vector3 worldEuler = WorldEuler;
            Attach(newParent);
            position = worldPosition;
            // localScale is kept as it is, so the world scale changes with the new parent's scale.
            // Unity's SetParent keeps the world scale as well as the position and rotation.
            localEuler = newParent == null ? worldEuler : worldEuler - newParent.WorldEuler;
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += Turn(translation, WorldEuler.z);
        }

        public Transform Find(string n)
        {
            // Only a direct child with exactly this name is found. Unity's Transform.Find also
            // accepts a slash-separated path to deeper children.
            return children.Find(child => child.gameObject.name == n);
        }

        internal void Attach(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        internal Vector3 TransformPoint(Vector3 local)
        {
            return position + Turn(Vector3.Scale(LossyScale, local), WorldEuler.z);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 turned = Turn(world - position, -WorldEuler.z);
            Vector3 scale = LossyScale;
            return new Vector3(turned.x / scale.x, turned.y / scale.y, turned.z / scale.z);
        }

        private static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
        }

        private static float Normalise(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }
}
