// Stand-in for the Unity engine (not Unity itself): plain box physics. Colliders are boxes around their transform;
// Raycast tests them; each fixed step a Rigidbody moves by its velocity, and a solid box with no Rigidbody (the road, a
// ramp) stops it; then the boxes a Rigidbody overlaps send OnTriggerEnter/Stay/Exit or OnCollisionEnter/Stay/Exit to
// both sides. MovePosition sets the position; no forces are solved.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }
    public enum RigidbodyConstraints { None }

    public class Rigidbody : Component
    {
        /// <summary>
        /// No gravity and no drag act here. In Unity a Rigidbody falls under gravity by default and
        /// drag slows it.
        /// </summary>
        public Vector3 velocity;
        public float mass = 1, drag;
        public RigidbodyConstraints constraints;
        /// <summary>
        /// This is empty here; Unity recomputes the inertia tensor from the colliders.
        /// </summary>
        public void ResetInertiaTensor() { }
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void AddForce(float x, float y, float z, ForceMode mode) { velocity += new Vector3(x, y, z) / mass; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { var rb = t.GetComponent<Rigidbody>(); if (rb) return rb; } return null; }
        }
        internal bool Live { get { return !destroyed && gameObject.activeInHierarchy; } }
        // The axis-aligned box around the collider's turned box.
        internal void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.position, half = Vector3.Scale(size, transform.lossyScale) / 2;
            Quaternion q = transform.rotation;
            Vector3 ax = q * new Vector3(half.x, 0, 0), ay = q * new Vector3(0, half.y, 0), az = q * new Vector3(0, 0, half.z);
            var e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            min = c - e; max = c + e;
        }
    }
    public class BoxCollider : Collider { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public Rigidbody rigidbody;
        // As Unity, the other rigidbody's object when it has one, else the collider's.
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2; // as in Unity, the mask of layer 2
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> All()
        {
            return PlayerLoop.scene.SelectMany(go => go.components.OfType<Collider>()).Where(c => c.Live).ToList();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in All())
            {
                if (((1 << c.gameObject.layer) & IgnoreRaycastLayer) != 0) continue;
                // The ray in the collider's own space, against its box.
                Quaternion inv = Quaternion.Inverse(c.transform.rotation);
                Vector3 half = Vector3.Scale(c.size, c.transform.lossyScale) / 2;
                Vector3 o = inv * (origin - c.transform.position), d = inv * dir;
                float enter = 0, exit = best;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float h = Math.Abs(half[i]);
                    if (Math.Abs(d[i]) < 1e-8f) { miss = Math.Abs(o[i]) > h; continue; }
                    float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
                    if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                    if (t1 > enter) { enter = t1; axis = i; }
                    exit = Math.Min(exit, t2);
                    miss = enter > exit;
                }
                if (miss || axis < 0 || enter > best) continue; // as Unity, a ray starting inside a collider does not hit it
                best = enter;
                hitInfo = new RaycastHit { collider = c, point = origin + dir * enter };
            }
            return hitInfo.collider != null;
        }

        static bool Overlap(Collider a, Collider b)
        {
            a.Box(out Vector3 amin, out Vector3 amax);
            b.Box(out Vector3 bmin, out Vector3 bmax);
            // Turned boxes are compared by the axis-aligned bounds from Box. They can meet here
            // where Unity, which tests the turned shapes, finds no contact.
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        // As Unity's solver does, two rigidbodies' solid boxes are pushed apart (on the ground, along x or z, half each).
        static void Separate(Collider a, Collider b)
        {
            a.Box(out Vector3 amin, out Vector3 amax);
            b.Box(out Vector3 bmin, out Vector3 bmax);
            float dx = Math.Min(amax.x - bmin.x, bmax.x - amin.x), dz = Math.Min(amax.z - bmin.z, bmax.z - amin.z);
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 push = dx < dz ? new Vector3(d.x < 0 ? -dx : dx, 0, 0) : new Vector3(0, 0, d.z < 0 ? -dz : dz);
            a.attachedRigidbody.transform.position += push / 2;
            b.attachedRigidbody.transform.position -= push / 2;
        }

        // How far a body moves between two looks for what stops it, and how deep it is left in the box that stopped it,
        // so that it still touches it.
        const float Piece = 0.5f, Skin = 0.001f;

        // As Unity: the body moves by its velocity; a solid box with no Rigidbody stops it, pushing it out the shortest
        // way, and takes the part of its velocity that goes into the box.
        static void Move(Rigidbody body, List<Collider> all)
        {
            Vector3 move = body.velocity * Time.fixedDeltaTime;
            int pieces = (int)Math.Ceiling(move.magnitude / Piece);
            if (pieces == 0) return;
            List<Collider> own = all.Where(c => !c.isTrigger && c.attachedRigidbody == body).ToList();
            List<Collider> fixedBoxes = all.Where(c => !c.isTrigger && c.attachedRigidbody == null).ToList();
            for (int k = 0; k < pieces; k++)
            {
                body.transform.position += move / pieces;
                foreach (Collider a in own)
                    foreach (Collider b in fixedBoxes.Where(c => Overlap(a, c)))
                    {
                        a.Box(out Vector3 amin, out Vector3 amax);
                        b.Box(out Vector3 bmin, out Vector3 bmax);
                        int axis = 0;
                        float depth = float.MaxValue, way = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            if (bmax[i] - amin[i] < depth) { depth = bmax[i] - amin[i]; axis = i; way = 1; }
                            if (amax[i] - bmin[i] < depth) { depth = amax[i] - bmin[i]; axis = i; way = -1; }
                        }
                        Vector3 p = body.transform.position, v = body.velocity;
                        p[axis] += way * Math.Max(0, depth - Skin);
                        if (v[axis] * way < 0) v[axis] = move[axis] = 0;
                        body.transform.position = p;
                        body.velocity = v;
                    }
            }
        }

        internal static void Step()
        {
            List<Collider> all = All().ToList();
            foreach (Rigidbody body in PlayerLoop.scene.SelectMany(go => go.components.OfType<Rigidbody>()).Where(r => !r.destroyed && r.gameObject.activeInHierarchy).ToList())
                Move(body, all);
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in all)
            {
                Rigidbody ra = a.attachedRigidbody;
                if (ra == null) continue;
                foreach (Collider b in all)
                {
                    Rigidbody rb = b.attachedRigidbody;
                    if (rb == ra || rb != null && now.Contains((b, a)) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    bool entered = !contacts.Contains((a, b)) && !contacts.Contains((b, a));
                    Notify(a, b, entered ? "Enter" : "Stay");
                    if (rb != null && !a.isTrigger && !b.isTrigger) Separate(a, b);
                }
            }
            foreach (var gone in contacts.Where(p => !now.Contains(p)).ToList())
                if (gone.Item1.Live && gone.Item2.Live) Notify(gone.Item1, gone.Item2, "Exit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Notify(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a, "OnTrigger" + phase, b);
                Send(b, "OnTrigger" + phase, a);
                return;
            }
            // The contact point is the midpoint of the two objects' positions, not a point on
            // their surfaces as Unity gives.
            Vector3 point = (a.transform.position + b.transform.position) / 2;
            Send(a, "OnCollision" + phase, Hit(b, point));
            Send(b, "OnCollision" + phase, Hit(a, point));
        }

        static Collision Hit(Collider other, Vector3 point)
        {
            return new Collision { collider = other, rigidbody = other.attachedRigidbody, contacts = new[] { new ContactPoint { point = point } } };
        }

        // To the collider's object and, when it is another, to its rigidbody's object, as Unity does.
        static void Send(Collider c, string message, object arg)
        {
            if (!c.Live) return;
            c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            Rigidbody rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != c.gameObject) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
