// Stand-in for Unity's Transform: hierarchy (ordered children) and local/world pose with real maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        private Transform mParent;
        private Vector3 mLocalPosition = Vector3.zero;
        private Quaternion mLocalRotation = Quaternion.identity;
        private Vector3 mLocalScale = Vector3.one;

        protected internal Transform() { }

        public Transform parent { get => mParent; set => SetParent(value, true); }
        public Transform root => mParent == null ? this : mParent.root;
        public int childCount => children.Count;
        /// <summary>
        /// An index out of range throws the List's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();


        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == mParent) return;
            for (Transform t = parent; t != null; t = t.mParent)
                if (t == this) { Debug.LogError("Cannot make '" + name + "' a child of itself."); return; }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Unlink();
            if (parent != null) Link(parent);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = mParent == null ? Vector3.one : mParent.lossyScale;
                mLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            gameObject.Refresh();
        }

        internal void Link(Transform parent)
        {
            mParent = parent;
            parent.children.Add(this);
        }

        internal void Unlink()
        {
            mParent?.children.Remove(this);
            mParent = null;
        }

        // Hands this transform's place in the hierarchy and its pose over to a replacement (see RectTransform).
        internal void MoveTo(Transform other)
        {
            other.mLocalPosition = mLocalPosition;
            other.mLocalRotation = mLocalRotation;
            other.mLocalScale = mLocalScale;
            other.mParent = mParent;
            if (mParent != null) mParent.children[mParent.children.IndexOf(this)] = other;
            other.children = children;
            foreach (Transform child in children) child.mParent = other;
            mParent = null;
            children = new List<Transform>();
        }

        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                    if (child.name == part) { next = child; break; }
                if (next == null) return null;
                current = next;
            }
            return current;
        }

        public int GetSiblingIndex()
        {
            if (mParent != null) return mParent.children.IndexOf(this);
            int index = 0;
            foreach (GameObject go in EngineLoop.objects)
            {
                if (go == gameObject) return index;
                if (go.transform.mParent == null && !go.isAsset) index++;
            }
            return 0;
        }

        public Vector3 localPosition { get => mLocalPosition; set => mLocalPosition = value; }
        public Quaternion localRotation { get => mLocalRotation; set => mLocalRotation = value; }
        public Vector3 localScale { get => mLocalScale; set => mLocalScale = value; }
        public Vector3 localEulerAngles { get => mLocalRotation.eulerAngles; set => mLocalRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition);
            set => mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation;
            set => mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value;
        }

        public Vector3 lossyScale => mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(mLocalPosition, mLocalRotation, mLocalScale);
                return mParent == null ? local : mParent.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, point);
            return mParent == null ? p : mParent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = mParent == null ? point : mParent.InverseTransformPoint(point);
            p = Quaternion.Inverse(mLocalRotation) * (p - mLocalPosition);
            return new Vector3(Div(p.x, mLocalScale.x), Div(p.y, mLocalScale.y), Div(p.z, mLocalScale.z));
        }

        private static float Div(float a, float b) => b == 0f ? 0f : a / b;

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Transform)base.CloneFor(owner);
            copy.mParent = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }
}
