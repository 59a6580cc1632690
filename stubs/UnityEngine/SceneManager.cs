// Stands in for the Unity engine: its scene loading and the frames that it runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static int loadedIndex;
        internal static bool loading;

        // The host's scenes: each builds its objects in code, as Unity would load them from a scene file.
        public static void Register(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        // Removes every object of the scene before, builds the new one, then wakes its active components.
        public static void LoadScene(int buildIndex)
        {
            foreach (var gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects = new List<GameObject>();
            coroutines.Clear();
            loadedIndex = buildIndex;
            loading = true;
            scenes[buildIndex]();
            loading = false;
            foreach (var gameObject in objects.ToList())
            {
                gameObject.Enable();
            }
        }

        // One frame: Start where it is due, Update on every active and enabled component, then the coroutines that are due.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Call("Update");
                }
            }
            var due = coroutines.Where(c => c.resumeAt <= Time.time).ToList();
            coroutines.RemoveAll(c => c.resumeAt <= Time.time);
            foreach (var (owner, routine, _) in due)
            {
                if (owner.gameObject.activeInHierarchy)
                {
                    Resume(owner, routine);
                }
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var wait = routine.Current as WaitForSeconds;
                coroutines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
            }
        }
    }
}
