// Stand-in for the Unity engine: the scene's objects and components that the game's scripts use.
// Nothing in the game turns anything (it only uses Quaternion.identity), so every transform stays
// unturned: up is (0, 1, 0), right is (1, 0, 0), and a position is the world position.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the object with its components and children into the scene at position, named as a
        /// copy. A field of a copied script that points at the original's own object, component or
        /// child points at the copy's instead; any other reference stays.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(map);
            copy.name = original.name + "(Clone)";
            foreach (MonoBehaviour script in map.Values.OfType<MonoBehaviour>())
                for (System.Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(script) is Object value && map.TryGetValue(value, out Object to))
                            field.SetValue(script, to);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Takes the object and its children out of the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Makes an object in the scene, as a scene file does.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>The scene object of that name that is active in the hierarchy, else null.</summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.position = transform.position;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Where(c => c != transform))
                map[component] = component.CopyTo(copy);
            foreach (Transform child in transform.children)
                child.gameObject.Copy(map).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>The physics step: only bodies move.</summary>
        internal virtual void Step(float deltaTime) { }

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour script)
                script.started = false;
            owner.components.Add(copy);
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>A script: the engine's loop calls its Start, Update and FixedUpdate, found by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera on a scene object that is active in the hierarchy.</summary>
        public static Camera main => Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Transform : Component
    {
        private Vector3 worldPosition;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>The world position; moving a transform moves its children with it.</summary>
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                foreach (Transform child in children)
                    child.position += value - worldPosition;
                worldPosition = value;
            }
        }

        /// <summary>Setting it keeps the world position and appends this to the parent's children.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 up => new Vector3(0, 1, 0);
        public Vector3 right => new Vector3(1, 0, 0);
    }
}
