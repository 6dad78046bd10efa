// Stand-in for the Unity engine (not Unity's code): box physics with trigger and collision messages,
// raycasts and the camera's rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
    }

    // A box of the given size around its object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>
        /// The size is used as given, in world units, and the object's rotation and scale do not
        /// change it. A Unity BoxCollider turns and scales with its object.
        /// </summary>
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Collision(Collider other) { collider = other; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var colliders = Engine.Active<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var body in Engine.Active<Rigidbody>())
            {
                if (!body.gameObject.activeInHierarchy) continue;
                if (body.useGravity) body.velocity.y -= 9.81f * dt;
                body.position += body.velocity * dt;
                var a = body.GetComponent<Collider>();
                if (a == null) continue;
                foreach (var b in colliders)
                {
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    if (b == a || now.Contains(pair) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    var overlap = (a.size + b.size) / 2 - Abs(a.transform.position - b.transform.position);
                    int axis = overlap.x < overlap.y ? (overlap.x < overlap.z ? 0 : 2) : (overlap.y < overlap.z ? 1 : 2);
                    // Solid boxes that just touch stay in contact, so a runner on the ground does not land again.
                    if (trigger ? overlap[axis] <= 0 : overlap[axis] < -0.001f) continue;
                    now.Add(pair);
                    if (!trigger && overlap[axis] > 0 && b.GetComponent<Rigidbody>() == null)
                    {
                        float side = a.transform.position[axis] >= b.transform.position[axis] ? 1 : -1;
                        var p = body.position;
                        p[axis] += side * overlap[axis];
                        body.position = p;
                        if (body.velocity[axis] * side < 0) body.velocity[axis] = 0;
                    }
                    if (contacts.Contains(pair)) continue;
                    if (trigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
                    else { Send(a, "OnCollisionEnter", new Collision(b)); Send(b, "OnCollisionEnter", new Collision(a)); }
                }
            }
            // Only pairs that include a trigger get an exit message, and no Stay messages are
            // sent. Unity also sends OnCollisionExit when solid colliders part.
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
            contacts = now;
        }

        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

        static void Send(Collider to, string message, object arg)
        {
            if (!to.gameObject.activeInHierarchy) return;
            foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Call(message, arg);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var c in Engine.Active<Collider>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 center = c.transform.position, half = c.size / 2;
                // Because near starts at 0, a box that contains the ray's origin is hit at
                // distance 0. Unity's Raycast does not report a collider the ray starts inside.
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(ray.direction[i]) < 1e-9f)
                    {
                        if (Math.Abs(ray.origin[i] - center[i]) > half[i]) far = -1;
                        continue;
                    }
                    float t1 = (center[i] - half[i] - ray.origin[i]) / ray.direction[i];
                    float t2 = (center[i] + half[i] - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * near };
            }
            return hitInfo.collider != null;
        }
    }

    // Perspective, vertical field of view 60, a 640 x 480 screen with (0, 0) at the bottom left.
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(Math.PI / 6);
            var local = new Vector3((position.x / 320 - 1) * tan * 640 / 480, (position.y / 240 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
