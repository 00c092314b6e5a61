// Stand-in for the Unity engine: Transform, a 2D hierarchy of translation, z-rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] private Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        private Vector3 localPos;
        private Vector3 localEuler;
        private Vector3 scale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This matches direct children by exact name only. Unity also accepts a slash-separated
        /// path to a deeper descendant.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.name == name);

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldEuler = eulerAngles, worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                eulerAngles = worldEuler;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                scale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
            if (wasActive != gameObject.activeInHierarchy) gameObject.Activate(!wasActive);
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }

        public Vector3 localScale { get => scale; set => scale = value; }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 p = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
            }
        }

        public Vector3 localEulerAngles
        {
            get => Normalize(localEuler);
            set => localEuler = value;
        }

        public Vector3 eulerAngles
        {
            get => Normalize(parentTransform == null ? localEuler : parentTransform.eulerAngles + localEuler);
            set => localEuler = parentTransform == null ? value : value - parentTransform.eulerAngles;
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(eulerAngles);
            set => eulerAngles = value.eulerAngles;
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
            // Only the z angle turns the point. The x and y rotation that Unity applies have no
            // effect on points here.
            float a = localEuler.z * Mathf.Deg2Rad;
            Vector3 local = new Vector3(s.x * Mathf.Cos(a) - s.y * Mathf.Sin(a), s.x * Mathf.Sin(a) + s.y * Mathf.Cos(a), s.z) + localPos;
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = (parentTransform == null ? p : parentTransform.InverseTransformPoint(p)) - localPos;
            float a = -localEuler.z * Mathf.Deg2Rad;
            Vector3 r = new Vector3(local.x * Mathf.Cos(a) - local.y * Mathf.Sin(a), local.x * Mathf.Sin(a) + local.y * Mathf.Cos(a), local.z);
            return new Vector3(r.x / scale.x, r.y / scale.y, r.z / scale.z);
        }

        static Vector3 Normalize(Vector3 e) => new Vector3(Angle(e.x), Angle(e.y), Angle(e.z));

        static float Angle(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }
    }
}
