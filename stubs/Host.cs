// Stand-in for Unity: the frame loop that the host (the example) drives, one 0.02 s frame at a time, with
// the keys held in it. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame advances exactly 0.02 s and runs one FixedUpdate. In Unity the frame time
        /// varies, and a frame can run zero or several FixedUpdates.
        /// </summary>
        public const float FrameTime = 0.02f;
        public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action>();
        public static bool Quitting;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static int sceneIndex;
        internal static int? sceneToLoad;
        private static long frame;
        private static List<(IEnumerator routine, long resumeFrame)> routines = new List<(IEnumerator, long)>();

        public static void Load(int index)
        {
            // Replacing the list drops the old scene's objects without the OnDisable and OnDestroy
            // calls that Unity would make.
            objects = new List<GameObject>();
            routines = new List<(IEnumerator, long)>();
            sceneIndex = index;
            sceneToLoad = null;
            Builders[index]();
        }

        public static void Frame(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            SendAll(behaviours, "FixedUpdate");
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                    o.transform.position += (Vector3)(body.velocity * FrameTime);
            }
            SendAll(behaviours, "Update");
            frame++;
            foreach (var waiting in routines.Where(r => r.resumeFrame <= frame).ToList())
            {
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
            if (sceneToLoad != null)
                Load(sceneToLoad.Value);
        }

        internal static void Resume(IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            // Any yielded value other than WaitForSeconds waits one frame, and WaitForSeconds is
            // rounded to whole 0.02 s frames rather than timed.
            long frames = routine.Current is WaitForSeconds wait ? (long)Math.Round(wait.seconds / FrameTime) : 1;
            routines.Add((routine, frame + frames));
        }

        private static void SendAll(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                    Send(behaviour, message);
            }
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method == null)
                    continue;
                try
                {
                    method.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    Report(e.InnerException);
                }
                return;
            }
        }

        // As the engine does, an exception from a script is printed and the frame goes on.
        private static void Report(Exception error)
        {
            Console.WriteLine("error: " + error.GetType().Name + ": " + error.Message
                + " (" + error.TargetSite?.DeclaringType?.Name + "." + error.TargetSite?.Name + ")");
        }
    }
}
