// Stands in for Unity's object cloning behind Object.Instantiate (Unity engine): copies a GameObject tree with its
// components, or a lone asset, copying the fields Unity would serialize (public or [SerializeField], of a
// serializable type; every field of a stand-in type) and pointing references inside the copied tree at the copies;
// a copied component that receives the serialization callbacks gets OnAfterDeserialize, as a deserialized one does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    static class Cloner
    {
        static readonly Regex ownAssembly = new Regex(@"^\d{3}_");
        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject) Engine.Created((ScriptableObject)copy);
                else Engine.others.Add(copy);
                return copy;
            }
            GameObject root;
            Engine.deferAwake++;
            try
            {
                root = CopyTree(source, map);
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        // Only OnAfterDeserialize is called, and only on the copy; Unity's
                        // Instantiate serializes the original, so it also calls OnBeforeSerialize
                        // on the original first.
                        CopyFields(pair.Key, pair.Value, map, 0);
                        (pair.Value as ISerializationCallbackReceiver)?.OnAfterDeserialize();
                    }
                root.name = source.name + "(Clone)";
                root.tr.SetParent(parent, worldPositionStays);
            }
            finally { Engine.deferAwake--; }
            if (root.activeInHierarchy) Engine.Activate(root);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, src.tr is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            dst.SetActive(src.activeSelf);
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.tr] = dst.tr;
            dst.tr.CopyPlacement(src.tr);
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = dst;
                if (c is Behaviour) ((Behaviour)n).isEnabled = ((Behaviour)c).isEnabled;
                dst.components.Add(n);
                map[c] = n;
                Engine.Added(n);
            }
            foreach (Transform child in src.tr.children)
            {
                GameObject copy = CopyTree(child.gameObject, map);
                copy.tr.parentTr = dst.tr;
                dst.tr.children.Add(copy.tr);
            }
            return dst;
        }

        static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> list;
            if (fieldCache.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly && (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject))) continue;
                bool own = ownAssembly.IsMatch(t.Assembly.GetName().Name);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly && own) continue;
                    if (own && !((f.IsPublic || HasAttribute(f, "SerializeField") || HasAttribute(f, "SerializeReference")) && Serializable(f.FieldType))) continue;
                    list.Add(f);
                }
            }
            return fieldCache[type] = list;
        }

        static bool HasAttribute(FieldInfo f, string name)
        {
            foreach (CustomAttributeData a in f.CustomAttributes)
                if (a.AttributeType.Name == name || a.AttributeType.Name == name + "Attribute") return true;
            return false;
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            return t.IsValueType || t.IsSerializable && t.Assembly != typeof(object).Assembly;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
                f.SetValue(dst, Copy(f.GetValue(src), map, depth));
        }

        static object Copy(object value, Dictionary<object, object> map, int depth)
        {
            // A null field stays null in the copy. Unity gives a field whose type is a
            // serializable class, not marked SerializeReference, a new instance instead.
            if (value == null || value is string || value.GetType().IsValueType || value is Delegate) return value;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            if (value is Object) return value;
            if (depth >= 10) return null;
            Array array = value as Array;
            if (array != null)
            {
                Array a = (Array)array.Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Copy(array.GetValue(i), map, depth + 1), i);
                return a;
            }
            Type t = value.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(Copy(item, map, depth + 1));
                return list;
            }
            if (!t.IsSerializable || t.Assembly == typeof(object).Assembly) return value;
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) ctor.Invoke(copy, null);
            CopyFields(value, copy, map, depth + 1);
            return copy;
        }
    }
}
