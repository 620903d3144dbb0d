// Stand-in for Unity's physics: state only (velocity, flags), no simulation; queries find nothing.
namespace UnityEngine
{
    public enum ForceMode { Impulse = 1, VelocityChange = 2 }

    public enum RigidbodyInterpolation { Interpolate = 1 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    /// <summary>
    /// Nothing sets mGameObject, so gameObject is always null here, while Unity gives the object
    /// that was hit.
    /// </summary>
    public class Collision
    {
        private GameObject mGameObject;
        public GameObject gameObject => mGameObject;
    }

    public struct RaycastHit
    {
        private Transform mTransform;
        public Transform transform => mTransform;
        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => new RaycastHit[0];

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) => new RaycastHit[0];
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyInterpolation interpolation { get; set; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }

        // Both modes used are instant changes; mass and inertia are 1.
        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
        public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + torque; }
    }
}
