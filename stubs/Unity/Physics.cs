// Stand-in for Unity's physics and camera: bodies move by their velocity and gravity, colliders
// are boxes whose overlaps send the trigger and collision messages, and an
// orthographic camera turns screen pixels into rays. Written for the game's scripts, not Unity's
// code.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public enum ForceMode { VelocityChange }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal void Box(out Vector3 middle, out Vector3[] axes, out float[] half)
        {
            Vector3 scale = transform.lossyScale;
            Quaternion turn = transform.rotation;
            middle = transform.position + turn * Vector3.Scale(center, scale);
            axes = new[] { turn * new Vector3(1, 0, 0), turn * Vector3.up, turn * Vector3.forward };
            Vector3 s = Vector3.Scale(size, scale);
            half = new[] { Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2 };
        }

        // Two turned boxes overlap unless one of the fifteen separating axes parts them.
        internal bool Overlaps(Collider other)
        {
            Box(out Vector3 ca, out Vector3[] aa, out float[] ha);
            other.Box(out Vector3 cb, out Vector3[] ab, out float[] hb);
            foreach (Vector3 axis in aa.Concat(ab).Concat(aa.SelectMany(x => ab.Select(y => Vector3.Cross(x, y)))))
            {
                if (axis.magnitude < 1e-6f) continue;
                float ra = 0, rb = 0;
                for (int i = 0; i < 3; i++)
                {
                    ra += ha[i] * Math.Abs(Vector3.Dot(aa[i], axis));
                    rb += hb[i] * Math.Abs(Vector3.Dot(ab[i], axis));
                }
                if (Math.Abs(Vector3.Dot(cb - ca, axis)) >= ra + rb) return false;
            }
            return true;
        }
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly Dictionary<(int, int), (Collider, Collider)> touching = new Dictionary<(int, int), (Collider, Collider)>();

        static List<Collider> Colliders() => World.Objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => !c.destroyed && c.enabled).ToList();

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in World.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (body.destroyed || body.isKinematic || (body.constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition) continue;
                if (body.useGravity) body.velocity += gravity * dt;
                // Bodies only move by velocity and gravity and never turn. Non-trigger overlaps
                // send messages but do not push the bodies apart, unlike Unity's solver, so
                // colliding objects pass through each other.
                body.transform.position += body.velocity * dt;
            }

            List<Collider> colliders = Colliders();
            bool[] hasBody = colliders.Select(c => c.GetComponent<Rigidbody>() != null).ToArray();
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || (!hasBody[i] && !hasBody[j])) continue;
                    if (a.Overlaps(b)) now[(a.id, b.id)] = (a, b);
                }
            var before = new Dictionary<(int, int), (Collider, Collider)>(touching);
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;
            foreach (var pair in now.Where(p => !before.ContainsKey(p.Key)))
                Send(pair.Value.Item1, pair.Value.Item2, "Enter");
            foreach (var pair in before.Where(p => !now.ContainsKey(p.Key)))
            {
                var (a, b) = pair.Value;
                if (!a.Dead && !b.Dead && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && (a.isTrigger || b.isTrigger))
                    Send(a, b, "Exit");
            }
        }

        /// <summary>
        /// Only Enter and, for trigger pairs, Exit are sent. Unity also sends the Stay messages
        /// every physics step and OnCollisionExit for solid pairs, and this stub sends none of
        /// these.
        /// </summary>
        static void Send(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Messages.SendAll(a.gameObject, "OnTrigger" + phase, b);
                Messages.SendAll(b.gameObject, "OnTrigger" + phase, a);
            }
            else
            {
                Messages.SendAll(a.gameObject, "OnCollisionEnter", new Collision(b));
                Messages.SendAll(b.gameObject, "OnCollisionEnter", new Collision(a));
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                c.Box(out Vector3 mid, out Vector3[] axes, out float[] half);
                // A ray that starts inside a box hits it at its own origin, with near left at 0.
                // Unity's Physics.Raycast does not detect colliders that contain the ray's origin.
                float near = 0, far = maxDistance;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Vector3.Dot(ray.origin - mid, axes[i]), d = Vector3.Dot(ray.direction, axes[i]);
                    if (Math.Abs(d) < 1e-9f)
                    {
                        miss = Math.Abs(o) > half[i];
                        continue;
                    }
                    float t1 = (-half[i] - o) / d, t2 = (half[i] - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near };
                }
            }
            return best != float.MaxValue;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Screen pixels from the bottom left, through an orthographic view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = orthographicSize * 2, w = h * Screen.width / Screen.height;
            var offset = new Vector3((position.x / Screen.width - 0.5f) * w, (position.y / Screen.height - 0.5f) * h, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
        }
    }
}
