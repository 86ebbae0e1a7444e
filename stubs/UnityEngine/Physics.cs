// Stand-in for the Unity engine (not Unity itself): rigid bodies, box colliders and their collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Velocity changes here even on a kinematic body, which Step then leaves unmoved until
            // it is no longer kinematic; in Unity, AddForce has no effect on a kinematic body.
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
            }
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }

        /// <summary>Along the body's own axes.</summary>
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            AddForce(transform.rotation * new Vector3(x, y, z), mode);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual (Vector3 center, Vector3 half) Box(Vector3 at) { return (at, Vector3.zero); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>World box from the object's position (or at) and scale; rotation is ignored.</summary>
        internal override (Vector3 center, Vector3 half) Box(Vector3 at)
        {
            Vector3 s = transform.lossyScale;
            Vector3 h = Vector3.Scale(s, size) / 2;
            return (at + Vector3.Scale(s, center), new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z)));
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Reset() { contacts.Clear(); }

        static IEnumerable<T> Live<T>() where T : Component
        {
            return Object.FindObjectsOfType<T>().Where(c => !(c is Collider col) || col.enabled);
        }

        /// <summary>One fixed step: bodies move, and a collider that a body's collider enters on the way sends the enter messages.</summary>
        internal static void Step(float dt)
        {
            Collider[] all = Live<Collider>().ToArray();
            foreach (Rigidbody body in Live<Rigidbody>().ToArray())
            {
                if (!body || body.isKinematic) continue;
                if (body.useGravity) body.velocity += gravity * dt;
                Vector3 from = body.transform.position, move = body.velocity * dt;
                float stop = 1;
                Collider[] own = all.Where(c => c && c.gameObject == body.gameObject).ToArray();
                var hits = new List<(float t, Collider a, Collider b)>();
                foreach (Collider a in own)
                    foreach (Collider b in all)
                    {
                        if (!b || b.gameObject == body.gameObject || contacts.Contains((a, b))) continue;
                        float t = Sweep(a.Box(from), b.Box(b.transform.position), move);
                        if (t <= 1) hits.Add((t, a, b));
                    }
                foreach (var hit in hits.OrderBy(h => h.t))
                {
                    if (hit.t > stop) break;
                    contacts.Add((hit.a, hit.b));
                    contacts.Add((hit.b, hit.a));
                    if (hit.a.isTrigger || hit.b.isTrigger)
                    {
                        Send(hit.a, "OnTriggerEnter", hit.b);
                        Send(hit.b, "OnTriggerEnter", hit.a);
                        continue;
                    }
                    // A solid hit zeroes the whole velocity and stops the body at the touching
                    // point; Unity's solver instead keeps the motion along the contact surface and
                    // can make the body bounce.
                    stop = hit.t;
                    body.velocity = Vector3.zero;
                    Send(hit.a, "OnCollisionEnter", new Collision { collider = hit.b });
                    Send(hit.b, "OnCollisionEnter", new Collision { collider = hit.a });
                }
                if (body && !body.isKinematic) body.transform.position = from + move * stop;
            }
            contacts.RemoveWhere(p => !p.Item1 || !p.Item2 || !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy
                || Sweep(p.Item1.Box(p.Item1.transform.position), p.Item2.Box(p.Item2.transform.position), Vector3.zero) > 1);
        }

        static void Send(Collider to, string message, object arg)
        {
            if (to) to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>The share of move (0..1) at which box a, moving, first touches box b; above 1 when it does not.</summary>
        static float Sweep((Vector3 center, Vector3 half) a, (Vector3 center, Vector3 half) b, Vector3 move)
        {
            float enter = 0, exit = 1;
            float[] p = { a.center.x, a.center.y, a.center.z }, d = { move.x, move.y, move.z };
            float[] lo = { b.center.x - b.half.x - a.half.x, b.center.y - b.half.y - a.half.y, b.center.z - b.half.z - a.half.z };
            float[] hi = { b.center.x + b.half.x + a.half.x, b.center.y + b.half.y + a.half.y, b.center.z + b.half.z + a.half.z };
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (p[i] < lo[i] || p[i] > hi[i]) return 2;
                    continue;
                }
                float t1 = (lo[i] - p[i]) / d[i], t2 = (hi[i] - p[i]) / d[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                enter = System.Math.Max(enter, t1);
                exit = System.Math.Min(exit, t2);
                if (enter > exit) return 2;
            }
            return enter;
        }
    }
}
