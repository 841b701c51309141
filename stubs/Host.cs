// Stand-in for the Unity player: the scenes in build order, scene loading, the frame loop, the physics step
// and the messages that it sends to scripts. example/ and the tests drive it; the scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();

        /// <summary>
        /// One builder a scene, in build order: each makes the objects that its scene holds.
        /// </summary>
        internal static readonly List<Action> scenes = new List<Action>();

        internal static int? levelToLoad;
        internal static bool quitting;

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy);

        static List<MonoBehaviour> Scripts() => Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static List<Collider> Colliders() => Live().SelectMany(o => o.components.OfType<Collider>()).ToList();

        /// <summary>
        /// Clears the old scene, has its builder make the new one and wakes its active scripts.
        /// </summary>
        internal static void LoadLevel(int index)
        {
            objects.ForEach(MarkDestroyed);
            objects.Clear();
            routines.Clear();
            destroyQueue.Clear();
            touching.Clear();
            levelToLoad = null;
            Application.loadedLevel = index;
            Console.WriteLine("Scene " + index + " loaded");
            scenes[index]();
            Wake(Scripts());
        }

        internal static void Wake(IEnumerable<MonoBehaviour> scripts)
        {
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        /// <summary>
        /// One frame, which is one fixed step: Awake and Start where due, FixedUpdate, the physics step,
        /// Update, coroutines, LateUpdate, then the destroys and a scene load that were asked for.
        /// </summary>
        internal static void Frame()
        {
            Wake(Scripts());
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                if (Send(script, "Start") is IEnumerator routine)
                {
                    script.StartCoroutine(routine);
                }
            }
            SendAll("FixedUpdate");
            Step();
            SendAll("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < Time.frameCount && Time.time >= routine.until)
                {
                    Advance(routine);
                }
            }
            SendAll("LateUpdate");
            foreach (Object o in destroyQueue.ToList())
            {
                Remove(o);
            }
            destroyQueue.Clear();
            Input.heldKey = KeyCode.None;
            Time.frameCount++;
            if (levelToLoad is int level)
            {
                LoadLevel(level);
            }
        }

        /// <summary>
        /// Runs frames for that much game time, or until the game quits.
        /// </summary>
        internal static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime) && !quitting; i++)
            {
                Frame();
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            routine.frame = Time.frameCount;
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in a coroutine of " + routine.owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.until = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour script in Scripts().Where(s => s.started))
            {
                Send(script, message);
            }
        }

        /// <summary>
        /// Calls the script's method of that name, public or not, where it has one; an exception is printed
        /// and the game goes on, as in Unity.
        /// </summary>
        static object Send(MonoBehaviour script, string message, params object[] args)
        {
            (Type, string) key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                return method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + key.Item1.Name + "." + message + ": " + e.InnerException);
                return null;
            }
        }

        /// <summary>
        /// Overlapping colliders of different Rigidbodies (at least one) touch: triggers get OnTriggerEnter and
        /// OnTriggerExit, solid pairs OnCollisionEnter and then OnCollisionStay each step.
        /// </summary>
        static void Step()
        {
            List<Collider> colliders = Colliders();
            List<Rigidbody> bodies = colliders.Select(c => c.attachedRigidbody).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (bodies[i] == bodies[j] || !a.Overlaps(b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    bool was = touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (!was)
                        {
                            Contact(a, b, "OnTriggerEnter");
                        }
                    }
                    else
                    {
                        Contact(a, b, was ? "OnCollisionStay" : "OnCollisionEnter");
                    }
                }
            }
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger) && p.Item1 && p.Item2))
            {
                Contact(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        /// <summary>
        /// Tells the scripts of both objects, unless either is already on its way out.
        /// </summary>
        static void Contact(Collider a, Collider b, string message)
        {
            if (destroyQueue.Contains(a.gameObject) || destroyQueue.Contains(b.gameObject))
            {
                return;
            }
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Send(script, message, message.StartsWith("OnTrigger") ? (object)other : new Collision { collider = other });
                }
            }
        }

        static void Remove(Object o)
        {
            if (o is GameObject gameObject)
            {
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                foreach (GameObject part in gameObject.Hierarchy().ToList())
                {
                    MarkDestroyed(part);
                    objects.Remove(part);
                }
            }
            else if (o is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
        }
    }
}
