// Stand-in for Unity's Component and Behaviour: a part attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

        // Engine hooks: follow the object's active state; a fresh copy for Instantiate; cleanup before destruction.
        internal virtual void Refresh() { }
        internal virtual Component CloneFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.go = owner;
            return copy;
        }
        internal virtual void Teardown() { }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'. Destroy the GameObject instead.");
                return;
            }
            Teardown();
            destroyed = true;
            go.components.Remove(this);
        }
    }

    /// <summary>
    /// Has no enabled or isActiveAndEnabled property, unlike Unity's Behaviour.
    /// </summary>
    public class Behaviour : Component { }
}
