// Stands in for UnityEngine.GameObject (Unity engine): the object that holds components, its active state, tag,
// layer and scene, and the component look-ups.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Only Cube is defined in this stub; Unity's PrimitiveType also has Sphere, Capsule, Cylinder,
    /// Plane and Quad.
    /// </summary>
    public enum PrimitiveType { Cube = 3 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal Scene sceneIn;
        bool active = true;
        string goTag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            sceneIn = SceneManager.sceneForNewObjects;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            tr = rect ? new RectTransform() : new Transform();
            tr.go = this;
            this.components.Add(tr);
            Engine.gameObjects.Add(this);
            foreach (Type t in components)
                if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return tr; } }
        public Scene scene { get { return sceneIn; } }
        /// <summary>
        /// Any value is kept here, unlike Unity, which accepts only layers 0 to 31 and logs an
        /// error otherwise.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted in this stub, unlike Unity, which throws when the tag is not
        /// defined in the tag manager.
        /// </summary>
        public string tag { get { return goTag; } set { goTag = value; } }
        public bool CompareTag(string tag) { return goTag == tag; }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && !isAsset && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
        }

        internal bool isAsset;

        /// <summary>Resources.Register: the tree leaves its scene and the frame loop, as a prefab asset; its root
        /// counts as active, so its copies start active.</summary>
        internal void MakeAsset()
        {
            if (isAsset || tr.parentTr != null) return;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            GetComponentsInChildren(true, scripts);
            foreach (MonoBehaviour b in scripts)
            {
                b.StopAllCoroutines();
                b.CancelInvoke();
                Engine.behaviours.Remove(b);
            }
            foreach (Transform t in GetComponentsInChildren<Transform>(true))
            {
                Engine.gameObjects.Remove(t.go);
                t.go.isAsset = true;
                t.go.sceneIn = default(Scene);
            }
            active = true;
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (was == activeInHierarchy) return;
            if (value) Engine.Activate(this);
            else Engine.Deactivate(this);
        }

        internal void MoveToScene(Scene s)
        {
            sceneIn = s;
            foreach (Transform child in tr.children) child.gameObject.MoveToScene(s);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
            {
                if (componentType == typeof(RectTransform) && !(tr is RectTransform)) tr.ReplaceWith(new RectTransform());
                return tr;
            }
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type needed in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (needed != null && GetComponent(needed) == null) AddComponent(needed);
            // DisallowMultipleComponent is not checked here, so a second copy is always added;
            // Unity refuses it and returns null.
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }
        public T[] GetComponents<T>() { return Collect<T>(false, false, false).ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(Collect<T>(false, false, false)); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> all = Collect(type, true, false, includeInactive);
            return all.Count > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, false, includeInactive).ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(Collect<T>(true, false, includeInactive)); }

        public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }
        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            List<Component> all = Collect(type, false, true, includeInactive);
            return all.Count > 0 ? all[0] : null;
        }

        List<T> Collect<T>(bool down, bool up, bool includeInactive)
        {
            return Collect(typeof(T), down, up, includeInactive).ConvertAll(c => (T)(object)c);
        }

        List<Component> Collect(Type type, bool down, bool up, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Gather(type, down, up, includeInactive, found, down);
            return found;
        }

        /// <summary>A search down always looks at the object it is called on, active or not (as Unity's
        /// GetComponentInChildren does); below it only active objects count unless includeInactive.</summary>
        void Gather(Type type, bool down, bool up, bool includeInactive, List<Component> found, bool self = false)
        {
            if (destroyed) return;
            if (includeInactive || !(down || up) || activeInHierarchy || self)
            {
                foreach (Component c in components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            else if (down) return;
            if (down)
                foreach (Transform child in tr.children.ToArray()) child.gameObject.Gather(type, true, false, includeInactive, found);
            if (up && tr.parent != null) tr.parent.gameObject.Gather(type, false, true, includeInactive, found);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                string first = path.Split('/')[0];
                foreach (GameObject go in Engine.gameObjects.ToArray())
                    if (go.activeInHierarchy && go.tr.parent == null && go.name == first)
                    {
                        Transform t = path == first ? go.tr : go.tr.Find(path.Substring(first.Length + 1));
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (GameObject go in Engine.gameObjects.ToArray())
                if (!go.destroyed && go.activeInHierarchy && go.name == name) return go;
            return null;
        }

        /// <summary>
        /// Only an empty GameObject named after the type is made here, unlike Unity, which also
        /// adds a mesh, a renderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString()); }
    }
}
