// Stands in for the Unity player itself (not Unity's API): it loads the scene, steps frames (Start,
// coroutines, tweens, the layout pass, time), sends OnApplicationPause and clears everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using DG.Tweening.Core;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class UnityHost
    {
        public const float FrameTime = 1f / 60f;

        private class Routine
        {
            public MonoBehaviour Owner;
            public Coroutine Handle;
            public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        }

        private static readonly List<GameObject> GameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Routine> Routines = new List<Routine>();
        private static bool _sceneLoaded;

        internal static void Register(GameObject gameObject) { GameObjects.Add(gameObject); }
        internal static void Register(MonoBehaviour behaviour) { Behaviours.Add(behaviour); }

        /// <summary>
        /// Loads the scene: objects not kept by DontDestroyOnLoad go, and on the first load each
        /// [RuntimeInitializeOnLoadMethod] method runs once.
        /// </summary>
        public static void LoadScene()
        {
            foreach (var gameObject in GameObjects.Where(g => g && !g.Persistent && g.transform.parent == null).ToList())
                Object.Destroy(gameObject);
            if (_sceneLoaded) return;
            _sceneLoaded = true;
            var methods = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == typeof(Object).Assembly.GetName().Name))
                .SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)));
            foreach (var method in methods) method.Invoke(null, null);
        }

        /// <summary>One frame: time advances, new behaviours start, coroutines, tweens, then the layout pass.</summary>
        public static void Step(float deltaTime = FrameTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            for (int i = 0; i < Behaviours.Count; ++i)
            {
                var behaviour = Behaviours[i];
                if (behaviour && !behaviour.Started && behaviour.Awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Started = true;
                    behaviour.SendMessage("Start");
                }
            }
            foreach (var routine in Routines.ToList()) Advance(routine);
            TweenRunner.Update(Time.deltaTime, Time.unscaledDeltaTime);
            foreach (var group in GameObjects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.GetComponents<HorizontalOrVerticalLayoutGroup>()))
            {
                group.CalculateLayoutInputHorizontal();
                group.CalculateLayoutInputVertical();
                group.SetLayoutHorizontal();
                group.SetLayoutVertical();
            }
            Behaviours.RemoveAll(b => !b);
            GameObjects.RemoveAll(g => !g);
        }

        /// <summary>Steps frames for the given game seconds.</summary>
        public static void RunFor(float seconds, float deltaTime = FrameTime)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Step(deltaTime);
        }

        /// <summary>Steps frames until the condition holds or the real time-out passes; tells which.</summary>
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Step();
                Thread.Sleep(1);
            }
            return true;
        }

        public static void SendApplicationPause(bool paused)
        {
            foreach (var behaviour in Behaviours.Where(b => b && b.Awoken).ToList()) behaviour.SendMessage("OnApplicationPause", paused);
        }

        /// <summary>Destroys every object and resets time, tweens, coroutines, unsaved PlayerPrefs and Game Center.</summary>
        public static void Clear()
        {
            foreach (var gameObject in GameObjects.ToList()) Object.Destroy(gameObject);
            GameObjects.Clear();
            Behaviours.Clear();
            Routines.Clear();
            TweenRunner.Clear();
            PlayerPrefs.Unload();
            Social.Reset();
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Time.time = 0f;
            _sceneLoaded = false;
        }

        // Like Unity, a coroutine runs at once up to its first yield; a nested IEnumerator (a yield
        // instruction among them) runs in place until it ends.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator enumerator)
        {
            var routine = new Routine { Owner = owner, Handle = new Coroutine() };
            routine.Stack.Push(enumerator);
            Routines.Add(routine);
            Advance(routine);
            return routine.Handle;
        }

        private static void Advance(Routine routine)
        {
            if (!routine.Owner || !routine.Owner.gameObject.activeInHierarchy)
            {
                Routines.Remove(routine);
                return;
            }
            while (routine.Stack.Count > 0)
            {
                var top = routine.Stack.Peek();
                if (!top.MoveNext())
                {
                    routine.Stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    routine.Stack.Push(nested);
                    continue;
                }
                return;
            }
            routine.Handle.Done = true;
            Routines.Remove(routine);
        }
    }
}
