// Stands in for UnityEngine.Resources and ResourceRequest (Unity engine). There is no Resources folder: the start
// program registers objects under their resource path (Resources.Register). Loading a texture, sprite, clip,
// material, font or mesh that nothing registered gives a blank placeholder of that type; anything else gives null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();
        static readonly string[] placeholderTypes = { "Texture", "Sprite", "AudioClip", "Material", "Font", "Mesh" };

        /// <summary>Registers an asset under a resource path ("Folder/Name", no extension), as a file under a
        /// Resources folder would be. A GameObject becomes a prefab asset: it leaves the scene and the frame loop
        /// (build it inactive, so that no Awake runs on it; its copies start active).</summary>
        public static void Register(string path, Object asset)
        {
            GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go != null) go.MakeAsset();
            List<Object> list;
            if (!assets.TryGetValue(path, out list)) assets[path] = list = new List<Object>();
            list.Add(asset);
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            List<Object> list;
            if (assets.TryGetValue(path, out list))
                foreach (Object o in list)
                {
                    Object found = As(o, systemTypeInstance);
                    if (found) return found;
                }
            return Placeholder(path, systemTypeInstance);
        }

        static Object As(Object o, Type type)
        {
            if (!o) return null;
            if (type.IsInstanceOfType(o)) return o;
            GameObject go = o as GameObject;
            return go != null && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
        }

        static Object Placeholder(string path, Type type)
        {
            bool blank = false;
            for (Type t = type; t != null && !blank; t = t.BaseType)
                blank = t.Namespace == "UnityEngine" && Array.IndexOf(placeholderTypes, t.Name) >= 0;
            if (!blank || type.IsAbstract) return null;
            Object o;
            if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(2, 2);
            else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(2, 2), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Material)) o = new Material(Shader.Find("Standard"));
            else
            {
                try { o = (Object)Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { return null; }
            }
            o.name = path.Substring(path.LastIndexOf('/') + 1);
            Register(path, o);
            return o;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest { asset = Load(path, type) };
            r.Complete();
            return r;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> found = new List<Object>();
            string folder = path.TrimEnd('/');
            foreach (KeyValuePair<string, List<Object>> e in assets)
                if (folder == "" || e.Key == folder || e.Key.StartsWith(folder + "/"))
                    foreach (Object o in e.Value)
                    {
                        Object a = As(o, systemTypeInstance);
                        if (a) found.Add(a);
                    }
            return found.ToArray();
        }

        public static T GetBuiltinResource<T>(string path) where T : Object { return Load<T>(path); }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
