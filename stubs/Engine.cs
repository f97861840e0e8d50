// Stand-in for the Unity engine (UnityEngine): the frame loop that a host calls in the engine's
// place, with the clock, the screen, the application and the physics settings. There are no scene
// files, no rendering and no physics world.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // One frame of deltaTime seconds on the active objects: Start once before the first
        // Update, FixedUpdate (not while time stands still), Update, LateUpdate, OnPreCull on
        // cameras, then OnGUI.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started && behaviour.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            if (Time.timeScale != 0)
            {
                Send(behaviours, "FixedUpdate");
            }
            Send(behaviours, "Update");
            Send(behaviours, "LateUpdate");
            Send(behaviours.Where(behaviour => behaviour.GetComponent<Camera>() != null), "OnPreCull");
            GUI.drawn.Clear();
            Send(behaviours, "OnGUI");
            GUI.click = null;
        }

        // Empties the scene and sets the clock, screen, GUI and application back to their start.
        public static void Reset()
        {
            GameObject.all.Clear();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Screen.width = 1280;
            Screen.height = 720;
            GUI.skin = null;
            GUI.click = null;
            GUI.drawn.Clear();
            Application.loadedLevel = 0;
            Application.levelAsked = Application.urlOpened = null;
        }

        internal static void Awake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in gameObject.components.Where(component => !component.awoken).ToList())
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            gameObject.transform.children.ForEach(child => Awake(child.gameObject));
        }

        static void Send(IEnumerable<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour.gameObject.activeInHierarchy))
            {
                Send(behaviour, message);
            }
        }

        static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
            method?.CreateDelegate<Action>(component)();
        }
    }

    public static class Time
    {
        // time and deltaTime are scaled by timeScale; realtimeSinceStartup is not.
        public static float time, deltaTime, realtimeSinceStartup, timeScale = 1;
        public const float fixedDeltaTime = 0.02f;
    }

    // The host sets the screen's size.
    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    // Keeps the level and the page that were asked for.
    public static class Application
    {
        public static int loadedLevel;
        public static object levelAsked;
        public static string urlOpened;

        public static void LoadLevel(int index) => levelAsked = index;
        public static void LoadLevel(string name) => levelAsked = name;
        public static void OpenURL(string url) => urlOpened = url;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
