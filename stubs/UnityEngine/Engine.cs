// Stand-in for the Unity engine's frame loop and scene loading (stand-in only: the engine does this
// itself, here the player and the tests drive it). Scenes are built by a builder per build index.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float DeltaTime = 0.02f;
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static int frame;
        static int? pendingScene;

        /// <summary>The objects of the current scene, in creation order.</summary>
        public static List<GameObject> Objects { get; private set; } = new List<GameObject>();
        public static int Scene { get; private set; }

        public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;

        /// <summary>A prefab: an object that is not in the scene, only copied into it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        internal static void Add(GameObject o)
        {
            o.inScene = true;
            Objects.Add(o);
        }

        internal static void RequestLoad(int buildIndex)
        {
            if (!builders.ContainsKey(buildIndex)) throw new ArgumentException("Scene " + buildIndex + " is not in the build");
            pendingScene = buildIndex;
        }

        /// <summary>Drops the current scene with its coroutines and builds the given one.</summary>
        public static void Load(int buildIndex)
        {
            Action build = builders[buildIndex];
            pendingScene = null;
            foreach (GameObject o in Objects) o.inScene = false;
            Objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            Scene = buildIndex;
            build();
        }

        /// <summary>One frame: Start on new scripts, the host's input (clicks and taps), Update, due
        /// coroutines, layout, then a pending scene load.</summary>
        public static void Frame(Action input = null)
        {
            frame++;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in Objects.ToArray())
                foreach (Component c in o.components)
                    if (c is MonoBehaviour mb) scripts.Add(mb);
            foreach (MonoBehaviour mb in scripts)
                if (!mb.started && Running(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            input?.Invoke();
            foreach (MonoBehaviour mb in scripts)
                if (mb.started && Running(mb)) Call(mb, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.resumeFrame <= frame) Step(c);
            Layout();
            if (pendingScene.HasValue) Load(pendingScene.Value);
        }

        static bool Running(MonoBehaviour mb) => mb.enabled && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m == null) return;
            try { Invoke(mb, m, null); }
            catch (Exception e) { Console.Error.WriteLine(e.GetType().Name + " in " + mb.GetType().Name + "." + method + ": " + e.Message); }
        }

        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>Runs a coroutine to its next yield; it dies with its scene.</summary>
        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.owner.gameObject.inScene) return;
            try
            {
                if (!c.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.GetType().Name + " in a coroutine of " + c.owner.GetType().Name + ": " + e.Message);
                return;
            }
            int frames = c.routine.Current is WaitForSeconds w ? (int)Math.Ceiling(w.seconds / DeltaTime - 1e-4) : 1;
            c.resumeFrame = frame + Math.Max(frames, 1);
            coroutines.Add(c);
        }

        /// <summary>A horizontal layout puts its active children side by side along x, a spacing
        /// (centre to centre) apart, in child order.</summary>
        static void Layout()
        {
            foreach (GameObject o in Objects)
            {
                HorizontalLayoutGroup group = o.GetComponent<HorizontalLayoutGroup>();
                if (group == null || !group.enabled || !o.activeInHierarchy) continue;
                int k = 0;
                foreach (Transform child in o.transform.children)
                    if (child.gameObject.activeSelf) child.localPosition = new Vector3(k++ * group.spacing, 0, 0);
            }
        }
    }
}
