// Plain stand-in for the Unity engine: Transform, a position, rotation and scale in a parent chain.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component
    {
        private Vector3 lp = Vector3.zero;
        private Quaternion lr = Quaternion.identity;
        private Vector3 ls = Vector3.one;
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition
        {
            get { return lp; }
            set { lp = value; }
        }

        public Quaternion localRotation
        {
            get { return lr; }
            set { lr = Quaternion.Sane(value); }
        }

        public Vector3 localScale
        {
            get { return ls; }
            set { ls = value; }
        }

        public Vector3 lossyScale
        {
            // Unlike Unity, this stub multiplies scales axis by axis and ignores the parents'
            // rotations. A child turned 90 degrees about z under a parent scaled (2, 1, 1) gets
            // (2, 1, 1) here; Unity gives (1, 2, 1).
            get { return _parent == null ? ls : Vector3.Scale(_parent.lossyScale, ls); }
        }

        public Vector3 position
        {
            get { return _parent == null ? lp : _parent.TransformPoint(lp); }
            set { lp = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? lr : _parent.rotation * lr; }
            set { lr = _parent == null ? Quaternion.Sane(value) : Quaternion.Inverse(_parent.rotation) * Quaternion.Sane(value); }
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        /// <summary>Changes the parent; with worldPositionStays the world position and rotation are kept.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == _parent) return;
            bool wasActive = go.activeInHierarchy;
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            if (_parent != null) _parent.children.Remove(this);
            _parent = newParent;
            if (_parent != null) _parent.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
                ls = Div(ws, ps);
            }
            if (go.activeInHierarchy != wasActive) EngineHost.ActiveChanged(go, wasActive);
        }

        internal void DetachFromParent()
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = null;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = lr * Vector3.Scale(ls, p) + lp;
            return _parent == null ? v : _parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = _parent == null ? p : _parent.InverseTransformPoint(p);
            v = Quaternion.Inverse(lr) * (v - lp);
            return Div(v, ls);
        }

        /// <summary>Divides component by component; a zero scale gives 0.</summary>
        private static Vector3 Div(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z), Space.Self);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.magnitude > 0) rotation = Quaternion.LookRotation(dir);
        }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            Transform t = (Transform)source;
            lp = t.lp;
            lr = t.lr;
            ls = t.ls;
        }
    }
}
