// Stand-in for the Unity engine's objects, written only from what the scripts of src/ call.
// A scene is the list GameObject.all; Engine.Step runs it a frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>A copy named original's name + "(Clone)", with a copy of each component; it runs from the next frame.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            GameObject fuente = original as GameObject;
            GameObject copia = new GameObject(fuente.name + "(Clone)");
            foreach (Component c in fuente.components.GetRange(1, fuente.components.Count - 1))
                copia.components.Add(c.Copy(copia));
            foreach (Component c in copia.components)
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Component propio && propio.gameObject == fuente)
                            f.SetValue(c, copia.components[fuente.components.IndexOf(propio)]);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia as T;
        }

        /// <summary>The object goes at the end of the frame, so the rest of the frame still runs.</summary>
        public static void Destroy(Object obj) {
            if (obj is GameObject go) Engine.destroyed.Add(go);
        }
    }

    public class GameObject : Object {
        /// <summary>The objects of the scene, in the order they came.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        /// <summary>Calls the method, private or not, on each script of the object.</summary>
        public void SendMessage(string methodName, object value) {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Call(methodName, value);
        }

        public static GameObject Find(string name) {
            return all.Find(go => go.name == name);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component Copy(GameObject owner) {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour mb) mb.started = false;
            return c;
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        internal void Call(string methodName, params object[] args) {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class Collision {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    /// <summary>No physics: a force only adds to the velocity, and nothing moves by it.</summary>
    public class Rigidbody : Component {
        public Vector3 velocity;
        public void AddForce(Vector3 force) { velocity = velocity + force; }
    }

    public class Animator : Component {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
    }

    public class Animation : Component {
        /// <summary>The clip now playing.</summary>
        public string playing;
        public void CrossFade(string animation) { playing = animation; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
