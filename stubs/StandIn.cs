// Stand-in for the Unity engine (not Unity): the engine's own loop, and what only the host uses to drive it
// (step a frame, press a key, set the mouse, a builder for each scene index, the scene's objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        public const float FrameTime = 1f / 60;
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static int Scene { get; private set; } = -1;
        public static int Loads { get; private set; }

        internal const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;
        static double time;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double wake;
            public bool done;
        }

        // Down for the next frame only.
        public static void Press(string key) => Input.down.Add(key);

        public static void SetMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        public static void Load(int scene)
        {
            Objects.Clear();
            routines.Clear();
            touching.Clear();
            loading.Clear();
            Scene = scene;
            Loads++;
            Scenes[scene]();
        }

        public static void Step()
        {
            frame++;
            time += FrameTime;
            Time.deltaTime = FrameTime;

            // Progress climbs 0.3 a Step and stops at 0.9, so the scene is built on the fourth
            // Step after the call. Unity raises progress to 1 once the load is done, but here it
            // stays at 0.9.
            foreach (var operation in loading.ToList())
            {
                if (operation.progress >= .9f)
                {
                    Load(operation.scene);
                    operation.isDone = true;
                    break;
                }
                operation.progress = Math.Min(.9f, operation.progress + .3f);
            }

            var colliders = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            touching.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2) || !Overlap(pair.Item1, pair.Item2));
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    // Any two overlapping active colliders fire OnTriggerEnter on both objects.
                    // Unity also needs a Rigidbody and a trigger collider, and sends OnTriggerStay
                    // and OnTriggerExit, which never come here.
                    if (Overlap(colliders[i], colliders[j]) && touching.Add((colliders[i], colliders[j])))
                    {
                        Enter(colliders[i], colliders[j]);
                        Enter(colliders[j], colliders[i]);
                    }
                }
            }

            var behaviours = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // Only Start and Update run, with Start on the first Step its object is active. Awake
            // and OnEnable, which Unity calls, never run.
            foreach (var behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy))
            {
                Call(behaviour, "Update");
            }

            foreach (var routine in routines.ToList())
            {
                if (!routine.done && frame >= routine.frame && time + 1e-6 >= routine.wake)
                {
                    Resume(routine);
                }
            }
            routines.RemoveAll(r => r.done);
            Input.down.Clear();
        }

        static bool Overlap(Collider a, Collider b) =>
            Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;

        static void Enter(Collider self, Collider other)
        {
            foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, "OnTriggerEnter", other);
            }
        }

        static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(name, Any);
            if (method != null)
            {
                Call(behaviour, method, args);
            }
        }

        // A script's exception is logged and the frame goes on; a handler that returns IEnumerator runs as a coroutine.
        internal static void Call(MonoBehaviour behaviour, MethodInfo method, object[] args)
        {
            try
            {
                if (method.Invoke(behaviour, args) is IEnumerator routine)
                {
                    Run(behaviour, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                MonoBehaviour.print(e.InnerException);
            }
        }

        // A coroutine can't start on an inactive object; one whose object is deactivated later is stopped by StopInactive.
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                return;
            }
            var routine = new Routine { owner = owner, body = body };
            Resume(routine);
            if (!routine.done)
            {
                routines.Add(routine);
            }
        }

        static void Resume(Routine routine)
        {
            try
            {
                routine.done = !routine.body.MoveNext();
            }
            catch (Exception e)
            {
                MonoBehaviour.print(e);
                routine.done = true;
            }
            routine.frame = frame + 1;
            routine.wake = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void StopInactive()
        {
            foreach (var routine in routines.Where(r => !r.owner.gameObject.activeInHierarchy))
            {
                routine.done = true;
            }
        }
    }
}
