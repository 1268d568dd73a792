// Stand-in for the Unity engine, not the engine: named GameObjects in a hierarchy, their
// components and transforms, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        // Unity's own constructor: a RectTransform among the types makes a UI object.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Engine.roots.Add(this);
            foreach (Type type in components.Where(type => type != typeof(RectTransform)))
                AddComponent(type);
        }

        // "/a/b" walks the hierarchy from the root; null when nothing is there.
        public static GameObject Find(string name)
        {
            string[] names = name.TrimStart('/').Split('/');
            Transform found = Engine.roots.Find(root => root.name == names[0])?.transform;
            for (int i = 1; found != null && i < names.Length; i++)
                found = found.children.Find(child => child.gameObject.name == names[i]);
            return found?.gameObject;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Nothing is rotated or scaled in position here: a child's position is its parent's plus its own.
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // As in Unity, a new parent keeps the object where it stands in the world.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
                position = world;
            }
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs at once up to the first yield, then on when its WaitForSeconds has passed.
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.Run(routine);
    }
}
