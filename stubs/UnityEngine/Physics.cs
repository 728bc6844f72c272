// Stand-in for part of the Unity engine: colliders, rigidbody and physics queries (no collision detection).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        // stand-in extra (public in the engine too): EngineHost.Contact reports triggers
        public bool isTrigger { get; set; }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public class Collision
    {
        internal Collision(Collider collider, GameObject gameObject)
        {
            this.collider = collider;
            this.gameObject = gameObject;
        }

        public Collider collider { get; }
        public GameObject gameObject { get; }
    }

    public enum ForceMode
    {
        Acceleration = 5,
        VelocityChange = 2
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        // forces are applied at the next physics step, as in the engine
        internal Vector3 _pendingVelocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            _pendingVelocity = _pendingVelocity + (mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime);
        }

        public void Sleep()
        {
            velocity = Vector3.zero;
        }
    }

    public class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return false;
        }
    }

    public struct LayerMask
    {
        private static readonly Dictionary<string, int> _layers = new Dictionary<string, int>
        {
            { "Player", 8 },
            { "pai", 9 }
        };

        public static int NameToLayer(string layerName)
        {
            int layer;
            return layerName != null && _layers.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }
}
