// Stand-in for part of the Unity engine: colliders, rigidbody and physics queries (no collision detection:
// the host reports contacts; a raycast tests the active box and sphere colliders, unrotated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        // stand-in extra (public in the engine too): EngineHost.Contact reports triggers
        public bool isTrigger { get; set; }

        // the distance along the ray (unit direction) where it enters the collider, else -1 (also from inside, as in the engine)
        internal virtual float Enter(Ray ray)
        {
            return -1f;
        }

        // the object's scale in the world
        internal Vector3 WorldScale()
        {
            Vector3 scale = Vector3.one;
            for (Transform t = transform; t != null; t = t.parent)
            {
                scale = Vector3.Scale(scale, t.localScale);
            }
            return new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z));
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal override float Enter(Ray ray)
        {
            Vector3 half = Vector3.Scale(size, WorldScale()) * 0.5f;
            Vector3 min = transform.position - half, max = transform.position + half;
            float near = float.MinValue, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0f ? near : -1f;
        }
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override float Enter(Ray ray)
        {
            Vector3 scale = WorldScale();
            float r = radius * Math.Max(scale.x, Math.Max(scale.y, scale.z));
            Vector3 toCenter = transform.TransformPoint(center) - ray.origin;
            float along = toCenter.x * ray.direction.x + toCenter.y * ray.direction.y + toCenter.z * ray.direction.z;
            float miss = toCenter.magnitude * toCenter.magnitude - along * along;
            if (miss > r * r)
            {
                return -1f;
            }
            float t = along - (float)Math.Sqrt(r * r - miss);
            return t >= 0f ? t : -1f;
        }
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

        // the nearest active collider on the mask's layers within the distance
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider c in EngineHost.LiveComponents<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                float d = c.Enter(ray);
                if (d >= 0f && d <= nearest)
                {
                    nearest = d;
                    hitInfo = new RaycastHit { _transform = c.transform };
                }
            }
            return hitInfo.transform != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hitInfo;
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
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
