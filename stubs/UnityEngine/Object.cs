// Stand-in for the Unity engine (not part of the game): objects, components and behaviours,
// doing the engine's work in its plainest form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        private string objectName;

        public virtual string name {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>A copy of a prefab, with copies of its components and their public fields, put into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            // Only public fields are copied, children are not, and the rotation is ignored, unlike
            // Unity, which clones the whole hierarchy with its serialized fields and applies the
            // rotation.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.components) {
                if (component is Transform) continue;
                Component made = copy.Attach(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    object value = field.GetValue(component);
                    if (value is Array array) value = array.Clone();
                    else if (value is IList list && value.GetType().IsGenericType) value = Activator.CreateInstance(value.GetType(), list);
                    field.SetValue(made, value);
                }
            }
            copy.transform.position = position;
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj) {
            if (obj != null) Host.destroyed.Add(obj);
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene) {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
            if (inScene) Host.objects.Add(this);
        }

        public static GameObject Find(string name) {
            return Host.objects.Find(o => o.name == name);
        }

        public T GetComponent<T>() {
            foreach (Component component in components) {
                if (component is T found) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds the component, and first any component that its RequireComponent names.</summary>
        public Component AddComponent(Type type) {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (components.Find(c => required.type.IsInstanceOfType(c)) == null) AddComponent(required.type);
            }
            return Attach(type);
        }

        internal Component Attach(Type type) {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>A component's name is its GameObject's name.</summary>
        public override string name {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position is a plain world-space field that a parent never moves, whereas in Unity a
        /// child's world position follows its parent.
        /// </summary>
        public Vector3 position;

        public Transform parent {
            get { return parentTransform; }
            // A null parent throws here and the old parent keeps the child in its list, while
            // Unity accepts null to detach the transform.
            set { parentTransform = value; value.children.Add(this); }
        }

        /// <summary>Moves in world space.</summary>
        public void Translate(Vector3 translation) {
            position = position + translation;
        }

        public Transform FindChild(string name) {
            return children.Find(c => c.name == name);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        public readonly Type type;

        public RequireComponent(Type requiredComponent) {
            type = requiredComponent;
        }
    }
}
