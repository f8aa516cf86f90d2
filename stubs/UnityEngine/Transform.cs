// Stand-in for the Unity engine (not the engine's code): local position, rotation and scale under a parent.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => _parent;
            set
            {
                // Reparenting here keeps the local position, rotation and scale, so the world pose
                // changes, while Unity's parent setter keeps the world pose.
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.Point(localPosition);
            set => localPosition = parent == null ? value : parent.InversePoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        Vector3 Point(Vector3 p)
        {
            p = localPosition + localRotation * new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
            return parent == null ? p : parent.Point(p);
        }

        Vector3 InversePoint(Vector3 p)
        {
            p = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InversePoint(p)) - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        /// <summary>The child at that path of names, active or not; "" is this transform.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/', System.StringSplitOptions.RemoveEmptyEntries))
                if ((found = found.children.FirstOrDefault(c => c.name == name)) == null)
                    return null;
            return found;
        }

        public Transform FindChild(string name) => Find(name);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            Vector3 move = new Vector3(x, y, z);
            position += relativeTo == Space.World ? move : rotation * move;
        }

        public void Rotate(float x, float y, float z) => localRotation *= Quaternion.Euler(x, y, z);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }
}
