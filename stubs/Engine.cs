// Stand-in for the Unity engine's player loop, the part a build of the engine would run: the scene
// list, scene loads and one call that runs a frame. Not engine API; the start and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        const float FrameTime = 1f / 60;
        static readonly Vector2 Gravity = new Vector2(0, -9.81f);

        /// <summary>
        /// The loaded scene's objects; a prefab is an object taken out of this list.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int active, pending = -1;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Takes the scenes in build order and loads the first.
        /// </summary>
        public static void Start(params (string name, Action build)[] buildOrder)
        {
            scenes = buildOrder.ToList();
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            Load(0);
            StartAll();
        }

        /// <summary>
        /// Updates, the physics step with its messages, then a pending scene load. Awake and Start come
        /// before and after, so that what became active is started by the end of the frame.
        /// </summary>
        public static void Frame()
        {
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            StartAll();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    b.Message("Update");
            Step(Time.deltaTime);
            Input.touches = new Touch[0];
            if (pending >= 0)
                Load(pending);
            StartAll();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// Awake once the object is active, then Start once, before the first Update.
        /// </summary>
        static void StartAll()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Message("Awake");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    b.Message("Start");
                }
        }

        static void Load(int index)
        {
            objects.ToList().ForEach(Object.Destroy);
            touching.Clear();
            active = index;
            pending = -1;
            Console.WriteLine("scene: " + scenes[index].name);
            scenes[index].build();
        }

        static void Step(float dt)
        {
            var bodies = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>())
                .Where(b => !(b is null) && !b.sleeping).OrderBy(b => Depth(b.transform)).ToList();
            var moved = bodies.Select(b =>
            {
                b.velocity += Gravity * b.gravityScale * dt;
                return b.position + b.velocity * dt;
            }).ToList();
            // Parents first, so that a body under a moving parent keeps its own world position.
            for (int i = 0; i < bodies.Count; i++)
                bodies[i].position = moved[i];

            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!Overlap((BoxCollider2D)a, (BoxCollider2D)b))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
                    }
                }
            touching = now;
        }

        static int Depth(Transform t) => t.parent is null ? 0 : 1 + Depth(t.parent);

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 d = (Vector2)a.transform.position + a.offset - ((Vector2)b.transform.position + b.offset);
            return Mathf.Abs(d.x) * 2 < a.size.x + b.size.x && Mathf.Abs(d.y) * 2 < a.size.y + b.size.y;
        }
    }
}
