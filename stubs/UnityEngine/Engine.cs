// Stand-in for Unity's engine, not Unity's code: time, keys, the log, Resources, and Host, the host's part that runs the scene's frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
    public enum KeyCode { Space, LeftArrow, RightArrow, P, L }

    public static class Time {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        /// <summary>True in the frame after a held key is let go.</summary>
        public static bool GetKeyUp(KeyCode key) { return heldBefore.Contains(key) && !held.Contains(key); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Finds a name in Assets/Resources beside the build: a .prefab gives a prefab, any other file an AudioClip.</summary>
    public static class Resources {
        public static Object Load(string path) {
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"), path + ".*")) {
                if (Path.GetExtension(file) != ".prefab") return new AudioClip();
                GameObject prefab = Host.Prefab();
                prefab.AddComponent<Renderer>();
                return prefab;
            }
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance) {
            Object found = Load(path);
            return systemTypeInstance.IsInstanceOfType(found) ? found : null;
        }
    }

    /// <summary>The host's part, for the start and the tests: the scene and its frames, as Unity's loop runs them.</summary>
    public static class Host {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        public static void NewScene() {
            scene.Clear();
            Input.held.Clear();
            Input.heldBefore.Clear();
            Time.timeScale = 1;
        }

        /// <summary>A GameObject outside the scene, whose scripts never run; Instantiate clones it in.</summary>
        public static GameObject Prefab() { return new GameObject(false); }

        /// <summary>Runs one frame of the given seconds with these keys held: every new component's Start, then every Update, in the order the objects were made.</summary>
        public static void Frame(float seconds, params KeyCode[] keys) {
            Input.heldBefore = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            Time.deltaTime = seconds * Time.timeScale;
            List<Component> components = new List<Component>();
            foreach (GameObject gameObject in scene) components.AddRange(gameObject.components);
            foreach (Component component in components)
                if (!component.started) {
                    component.started = true;
                    Call(component, "Start");
                }
            foreach (Component component in components)
                if (scene.Contains(component.gameObject)) Call(component, "Update");
        }

        internal static void Remove(GameObject gameObject) {
            scene.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children) Remove(child.gameObject);
        }

        static void Call(Component component, string name) {
            for (Type type = component.GetType(); type != null; type = type.BaseType) {
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
