// Stand-in for Unity's engine, not Unity's code: the scene's objects and the components that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>
    /// Imitates Unity's scene objects: GameObjects made by the public constructor join Host's
    /// scene, components attach to them, and Instantiate and Destroy add and remove whole objects.
    /// </summary>
    public class Object {
        /// <summary>Clones a prefab into the scene, with copies of its components and their field values.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject copy = new GameObject();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unlike Unity, which also clones Components and copies children, this stub casts the
            // original to GameObject and copies only its own components.
            foreach (Component component in ((GameObject)original).components)
                if (!(component is Transform)) copy.Attach(component.Clone());
            return copy;
        }

        /// <summary>Takes a GameObject, and what is parented under it, out of the scene.</summary>
        public static void Destroy(Object obj) {
            // Unlike Unity, which destroys at frame end and can remove a Component, this stub
            // removes only GameObjects, at once.
            if (obj is GameObject gameObject) {
                gameObject.transform.parent = null;
                Host.Remove(gameObject);
            }
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject() : this(true) { }

        internal GameObject(bool inScene) {
            transform = AddComponent<Transform>();
            if (inScene) Host.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() {
            foreach (Component component in components)
                if (component is T found) return found;
            return default(T);
        }

        public T GetComponentInChildren<T>() {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Component : Object {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        internal virtual Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class MonoBehaviour : Component { }

    public sealed class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _position;
        Transform _parent;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>World position; what is parented under this transform moves with it.</summary>
        public Vector3 position {
            get { return _position; }
            set {
                foreach (Transform child in children)
                    child.position = child.position + new Vector3(value.x - _position.x, value.y - _position.y, value.z - _position.z);
                _position = value;
            }
        }

        public Transform parent {
            get { return _parent; }
            set {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }
    }

    public class Material {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>Not rebuilt: there is no screen. It holds the Material whose alpha the scripts fade.</summary>
    public class Renderer : Component {
        public Material material = new Material();

        internal override Component Clone() {
            Renderer copy = (Renderer)base.Clone();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class Animator : Component {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int value) ? value : 0; }
    }

    public class AudioClip : Object { }

    /// <summary>There is no sound device here: it plays nothing.</summary>
    public class AudioSource : Component {
        public void PlayOneShot(AudioClip clip) {
            if (clip == null) Debug.Log("AudioSource: no clip to play, the sound is missing");
        }
    }
}
