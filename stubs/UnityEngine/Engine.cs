// Stand-in for the Unity host: the frame loop that calls the scripts, with Time, coroutines and trigger physics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public static class Physics
    {
        // The nearest collider box on a layer of the mask that the ray enters within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            direction = direction * (1 / direction.magnitude);
            foreach (Collider c in Engine.Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float near = 0, far = maxDistance;
                Vector3 p = c.transform.position, s = c.transform.localScale;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] lo = { p.x - s.x / 2, p.y - s.y / 2, p.z - s.z / 2 }, hi = { p.x + s.x / 2, p.y + s.y / 2, p.z + s.z / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                    if (d[i] == 0) { a = o[i] < lo[i] || o[i] > hi[i] ? float.PositiveInfinity : float.NegativeInfinity; b = -a; }
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far && near > 0 && near < hitInfo.distance) hitInfo.distance = near;
            }
            return hitInfo.distance <= maxDistance;
        }
    }

    /// <summary>
    /// Plays the host's part. Each frame: Start for new scripts, then physics (velocities, trigger
    /// contacts), then Update, then coroutines, then LateUpdate.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float due; public int frame; }
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static int frameCount;
        static double clock;

        public static void Clear()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            frameCount = 0;
            clock = 0;
            Time.time = Time.deltaTime = 0;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame(1f / 60);
        }

        public static void Frame(float deltaTime)
        {
            frameCount++;
            clock += deltaTime;
            Time.time = (float)clock;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            // Physics runs once a frame with the frame's deltaTime, while Unity steps it on a
            // fixed timestep, zero or more times per frame.
            Physics();
            foreach (MonoBehaviour b in Behaviours()) if (b.started) b.Send("Update");
            foreach (Routine r in routines.ToArray())
                if (r.frame < frameCount && Time.time >= r.due - 1e-4f) Step(r);
            foreach (MonoBehaviour b in Behaviours()) if (b.started) b.Send("LateUpdate");
        }

        static void Physics()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                // A non-kinematic body only moves by its velocity here, while Unity also applies
                // gravity by default and resolves collisions.
                if (rb != null && !rb.isKinematic && go.activeInHierarchy) go.transform.position += rb.velocity * Time.deltaTime;
            }
            List<Collider> colliders = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i].transform, colliders[j].transform)) now.Add((colliders[i], colliders[j]));
            // Any two overlapping active colliders fire OnTriggerEnter here, with no trigger flag
            // or Rigidbody needed, and nothing is sent on stay or exit, unlike Unity.
            foreach ((Collider a, Collider b) in now)
                if (!contacts.Contains((a, b)))
                {
                    Trigger(a, b);
                    Trigger(b, a);
                }
            contacts = now;
        }

        static void Trigger(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Send("OnTriggerEnter", other);
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector3 d = a.position - b.position, s = a.localScale + b.localScale;
            return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
        }

        internal static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider) list.Add((Collider)c);
            return list;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) list.Add((MonoBehaviour)c);
            return list;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        // Runs the routine to its next yield: null waits a frame, WaitForSeconds its time.
        static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || r.owner.gameObject.destroyed || !r.body.MoveNext()) return;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.due = Time.time + (wait == null ? 0 : wait.seconds);
            r.frame = frameCount;
            routines.Add(r);
        }
    }
}
