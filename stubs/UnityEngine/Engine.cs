// Stands in for the Unity engine: its clock, screen, input, log, application, resources and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 800; }
        }
    }

    public static class Input
    {
        private static readonly HashSet<string> heldButtons = new HashSet<string>();

        public static bool GetButton(string buttonName)
        {
            return heldButtons.Contains(buttonName);
        }

        // The player's hand on the controls: the host holds a button down and lets it go.
        public static void SetButton(string buttonName, bool held)
        {
            if (held)
            {
                heldButtons.Add(buttonName);
            }
            else
            {
                heldButtons.Remove(buttonName);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // There is no window here: the host learns through this that the game quit.
        public static event Action quitting;

        public static int loadedLevel
        {
            get { return SceneManager.loadedIndex; }
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }

        // There is no browser here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    // Loads from the Resources folder beside the program; null where no file has that path, as in Unity.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
            {
                return null;
            }
            var resource = (T)Activator.CreateInstance(typeof(T));
            resource.name = Path.GetFileName(path);
            return resource;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
