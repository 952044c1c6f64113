// Stand-in for Unity's Transform and RectTransform: parent and children in order, local
// position, scale and z rotation, and world position through the parents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent => parentT;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        private float WorldAngle => localEulerAngles.z + (parent == null ? 0 : parent.WorldAngle);
        private Vector3 LossyScale => parent == null ? localScale : Scale(localScale, parent.LossyScale);

        private static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        private static Vector3 Rotate(Vector3 p, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            return new Vector3(p.x * c - p.y * s, p.x * s + p.y * c, p.z);
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            // Only the z angle rotates points; the x and y angles are kept but never applied.
            Vector3 p = localPosition + Rotate(Scale(localScale, point), localEulerAngles.z);
            return parent == null ? p : parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = parent == null ? world : parent.InverseTransformPoint(world);
            p = Rotate(p - localPosition, -localEulerAngles.z);
            return Unscale(p, localScale);
        }

        /// <summary>Divides a by b component by component; a zero scale gives 0.</summary>
        private static Vector3 Unscale(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        /// <summary>Keeps the world position, scale and rotation, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 pos = position, scale = LossyScale;
            float angle = WorldAngle;
            if (parentT != null) parentT.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentT = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
            position = pos;
            if (newParent != null)
            {
                scale = Unscale(scale, newParent.LossyScale);
                angle -= newParent.WorldAngle;
            }
            localScale = scale;
            localEulerAngles = new Vector3(localEulerAngles.x, localEulerAngles.y, angle);
        }

        private List<Transform> Siblings => parent == null ? null : parent.children;

        public void SetAsFirstSibling()
        {
            // A root object's order is left as it is here, while Unity reorders root objects in
            // the scene too.
            if (Siblings == null) return;
            Siblings.Remove(this);
            Siblings.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            if (Siblings == null) return;
            Siblings.Remove(this);
            Siblings.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        /// <summary>
        /// Rect and anchoredPosition assume a centred pivot with the anchors meeting at it; Unity
        /// derives both from the pivot and the anchors.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
