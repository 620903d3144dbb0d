// Stand-in for Unity's RectTransform: UI layout state (anchors, pivot, size); anchoredPosition is kept in localPosition.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// anchorMin, anchorMax and pivot are fixed at the centre and have no setter; in Unity all
        /// three can be set.
        /// </summary>
        public Vector2 anchorMin { get; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public RectTransform() { }

        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta + Vector2.Scale(ParentRect.size, anchorMax - anchorMin);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference;
            set => localPosition = new Vector3(value.x + AnchorReference.x, value.y + AnchorReference.y, localPosition.z);
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set
            {
                Vector2 offset = value - offsetMax;
                sizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, pivot);
            }
        }

        private Rect ParentRect => parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f);

        // The point in the parent's rect that anchoredPosition is measured from.
        private Vector2 AnchorReference
        {
            get
            {
                Rect p = ParentRect;
                return p.position + Vector2.Scale(p.size, anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot));
            }
        }

        // AddComponent<RectTransform>() swaps the object's Transform for a RectTransform in the same place.
        internal static RectTransform Replace(Transform old)
        {
            if (old is RectTransform rt) return rt;
            rt = new RectTransform();
            GameObject go = old.gameObject;
            old.MoveTo(rt);
            rt.go = go;
            go.components[0] = rt;
            old.destroyed = true;
            return rt;
        }
    }
}
