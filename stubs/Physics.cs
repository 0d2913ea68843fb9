// Stand-in for the Unity engine's physics (colliders, Rigidbody, CharacterController, Physics
// queries, Collision); not the engine, only what the game's scripts and the host call. Colliders are
// axis-aligned boxes; bodies move under velocity and gravity and stop at the first thing they meet.
// Trigger colliders only mark out a volume: nothing hits or is blocked by them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public abstract Bounds bounds { get; }

        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        internal Bounds Box(Vector3 center, Vector3 extents)
        {
            Vector3 s = transform.lossyScale;
            Vector3 e = Vector3.Scale(extents, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
            return new Bounds(transform.position + transform.rotation * Vector3.Scale(center, s), e * 2f);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds => Box(center, size / 2f);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        /// <summary>
        /// Collisions and ray hits here use this axis-aligned box; Unity tests the real sphere.
        /// </summary>
        public override Bounds bounds => Box(center, Vector3.one * radius);
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        public override Bounds bounds => Box(center, new Vector3(radius, height / 2f, radius));

        /// <summary>
        /// Moves along each axis in turn until a collider of another hierarchy blocks it; colliders it
        /// already overlaps do not block it. Does nothing while disabled.
        /// </summary>
        public void Move(Vector3 motion)
        {
            if (!enabled)
            {
                return;
            }
            List<Collider> others = Physics.Others(this).ToList();
            for (int axis = 0; axis < 3; axis++)
            {
                float d = motion[axis];
                Bounds b = bounds;
                foreach (Collider c in others)
                {
                    Bounds o = c.bounds;
                    if (Physics.Overlap(b, o, -1) || !Physics.Overlap(b, o, axis))
                    {
                        continue;
                    }
                    float gap = d > 0 ? o.min[axis] - b.max[axis] : b.min[axis] - o.max[axis];
                    if (gap > -1e-4f && gap < System.Math.Abs(d))
                    {
                        d = System.Math.Max(gap, 0f) * System.Math.Sign(d);
                    }
                }
                Vector3 p = transform.position;
                p[axis] += d;
                transform.position = p;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;
        public bool detectCollisions = true;
        internal Collider lastContact;

        /// <summary>One 0.02 s push.</summary>
        public void AddForce(Vector3 force)
        {
            // Changes velocity at once with a fixed 0.02 s step; Unity applies the force at the
            // next physics step using fixedDeltaTime.
            velocity += force * (0.02f / mass);
        }

        public void Sleep()
        {
            velocity = Vector3.zero;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        public Transform transform => collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// Triggers are left out, so Raycast and OverlapSphere never hit them; Unity's queries hit
        /// triggers by default, and there are no layer masks here.
        /// </summary>
        static IEnumerable<Collider> All() =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.isTrigger).ToList();

        internal static IEnumerable<Collider> Others(Collider self) => All().Where(c => c.transform.root != self.transform.root);

        /// <summary>
        /// Whether two boxes overlap by more than touching on every axis but the skipped one (-1 skips none).
        /// </summary>
        internal static bool Overlap(Bounds a, Bounds b, int skipAxis)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i != skipAxis && (a.max[i] <= b.min[i] + 1e-5f || b.max[i] <= a.min[i] + 1e-5f))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Distance along the ray to the box grown by pad, or -1 when it misses within maxDistance.
        /// </summary>
        static float Enter(Vector3 origin, Vector3 dir, Bounds box, Vector3 pad, float maxDistance)
        {
            float tmin = 0, tmax = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                float lo = box.min[i] - pad[i], hi = box.max[i] + pad[i];
                if (System.Math.Abs(dir[i]) < 1e-8f)
                {
                    if (origin[i] < lo || origin[i] > hi)
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (lo - origin[i]) / dir[i], t2 = (hi - origin[i]) / dir[i];
                tmin = System.Math.Max(tmin, System.Math.Min(t1, t2));
                tmax = System.Math.Min(tmax, System.Math.Max(t1, t2));
                if (tmin > tmax)
                {
                    return -1;
                }
            }
            return tmin;
        }

        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 dir = direction.normalized;
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in All())
            {
                Bounds b = c.bounds;
                if (b.Contains(origin))
                {
                    continue;
                }
                float t = Enter(origin, dir, b, Vector3.zero, maxDistance);
                if (t >= 0)
                {
                    hits.Add(new RaycastHit { collider = c, distance = t, point = origin + dir * t });
                }
            }
            return hits.OrderBy(h => h.distance).ToList();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = Cast(origin, direction, maxDistance).FirstOrDefault();
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Every collider whose box comes within radius of the point, the caller's own included.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            All().Where(c =>
            {
                Vector3 gap = Vector3.zero;
                for (int i = 0; i < 3; i++)
                {
                    gap[i] = System.Math.Max(0, System.Math.Max(c.bounds.min[i] - position[i], position[i] - c.bounds.max[i]));
                }
                return gap.magnitude <= radius;
            }).ToArray();

        /// <summary>
        /// Moves each awake non-kinematic body by its velocity and gravity, sweeping its colliders; at the
        /// first collider of another hierarchy it stops, and both sides get OnCollisionEnter.
        /// </summary>
        internal static void Step()
        {
            // Steps by the frame time; Unity moves bodies in fixed steps of fixedDeltaTime.
            float dt = Time.deltaTime;
            List<Rigidbody> bodies = Engine.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<Rigidbody>().Where(r => !r.isKinematic).ToList();
            foreach (Rigidbody rb in bodies)
            {
                if (rb.destroyed)
                {
                    continue;
                }
                if (rb.useGravity)
                {
                    rb.velocity += gravity * dt;
                }
                Vector3 move = rb.velocity * dt;
                float length = move.magnitude;
                Collider first = null, hitBy = null;
                float nearest = length;
                if (rb.detectCollisions && length > 0)
                {
                    foreach (Collider own in rb.gameObject.GetComponents<Collider>().Where(c => c.enabled && !c.isTrigger))
                    {
                        Bounds b = own.bounds;
                        foreach (Collider c in Others(own))
                        {
                            if (Overlap(b, c.bounds, -1))
                            {
                                continue;
                            }
                            float t = Enter(b.center, move / length, c.bounds, b.extents, nearest);
                            if (t >= 0 && t <= nearest)
                            {
                                nearest = t;
                                first = c;
                                hitBy = own;
                            }
                        }
                    }
                }
                rb.transform.position += length > 0 ? move * (nearest / length) : Vector3.zero;
                if (first != null)
                {
                    // The body stops dead, with no sliding or bounce as Unity's contact solving
                    // gives.
                    rb.velocity = Vector3.zero;
                    if (first != rb.lastContact)
                    {
                        foreach (MonoBehaviour m in rb.gameObject.GetComponents<MonoBehaviour>())
                        {
                            Engine.Send(m, "OnCollisionEnter", new Collision { collider = first });
                        }
                        foreach (MonoBehaviour m in first.gameObject.GetComponents<MonoBehaviour>())
                        {
                            Engine.Send(m, "OnCollisionEnter", new Collision { collider = hitBy });
                        }
                    }
                }
                rb.lastContact = first;
            }
        }
    }
}
