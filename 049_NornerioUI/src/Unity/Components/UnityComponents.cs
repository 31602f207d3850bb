/*
 * Helpers that resolve Unity objects and components from Clojure keyword descriptors and push data
 * onto them. FindGameObject looks up a child under a root either by name, searching depth-first,
 * or by a path of names. GetComponent turns a keyword such as :comp/image or :class/Name into the
 * object, its transform or a component on it. The update methods set the active or enabled flag
 * from the active field, or write a field, property or method call by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;
using UnityEngine;
using Nornerio.ClojureTool;

namespace Nornerio.UI.Unity.Components
{
    public static class UnityComponents
    {
        /// <summary>
        /// Static initializers run in text order, so these keywords exist before PresetComps below
        /// uses them as keys.
        /// </summary>
        private static readonly Keyword KeyName = Clj.Keyword("name");
        private static readonly Keyword KeyPath = Clj.Keyword("path");
        private static readonly Keyword KeyMethodArgs = Clj.Keyword("method", "args");
        private static readonly Keyword KeyCompGameObject = Clj.Keyword("comp", "game-object");
        private static readonly Keyword KeyCompTransform = Clj.Keyword("comp", "transform");
        private static readonly Keyword KeyCompImage = Clj.Keyword("comp", "image");
        private static readonly Keyword KeyCompRawImage = Clj.Keyword("comp", "raw-image");
        private static readonly Keyword KeyCompText = Clj.Keyword("comp", "text");
        private static readonly Keyword KeyCompButton = Clj.Keyword("comp", "button");
        private static readonly Keyword KeyCompInput = Clj.Keyword("comp", "input");
        
        /// <summary>
        /// The index type chooses the search: :name takes one string and :path a sequence of
        /// strings. Any other index type returns null.
        /// </summary>
        public static GameObject FindGameObject(GameObject root,object indexType, object index)
        {
            if (KeyName.Equals(indexType))
            {
                return FindChildByName(root.transform, ClojureObjectConverter.CastString(index, null))?.gameObject;
            }

            if (KeyPath.Equals(indexType))
            {
                return FindChildByPath(root.transform,
                    ClojureObjectConverter.CastEnumerable(index).Cast<string>())?.gameObject;
            }

            return null;
        }

        /// <summary>
        /// Searches below root. The direct children are checked with Find first, then each child's
        /// subtree in turn, so a match at a shallower level wins. The root itself is never matched.
        /// </summary>
        private static Transform FindChildByName(Transform root, string name)
        {
            var child = root.Find(name);
            if (child)
            {
                return child;
            }

            foreach (Transform tr in root)
            {
                child = FindChildByName(tr, name);
                if (child)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Steps down one child name at a time. An empty path returns root itself, and any missing
        /// step returns null.
        /// </summary>
        private static Transform FindChildByPath(Transform root, IEnumerable<string> path)
        {
            var now = root;
            foreach (var p in path)
            {
                now = now.Find(p);
                if (now == null)
                {
                    return null;
                }
            }

            return now;
        }

        /// <summary>
        /// :comp/game-object and :comp/transform return the object and its transform. Preset
        /// keywords map to built-in UI types, and :class/Name asks typeMapper for the type.
        /// Anything else, or a null from the mapper, returns null.
        /// </summary>
        public static UnityEngine.Object GetComponent(GameObject gameObject, object typeData, Func<string, Type> typeMapper)
        {
            if (KeyCompGameObject.Equals(typeData))
            {
                return gameObject;
            }

            if (KeyCompTransform.Equals(typeData))
            {
                return gameObject.transform;
            }

            if (typeData is Keyword kw && PresetComps.TryGetValue(kw, out var presetComp))
            {
                return gameObject.GetComponent(presetComp);
            }

            // custom component : :class/xxx
            if (typeData is Named named)
            {
                if (named.getNamespace() == "class")
                {
                    var cType = typeMapper(named.getName());
                    if (cType != null)
                    {
                        return gameObject.GetComponent(cType);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Must stay declared after the keyword fields; moved above them, it would be built with
        /// null keys.
        /// </summary>
        private static readonly Dictionary<Keyword, Type> PresetComps = new Dictionary<Keyword, Type>
        {
            { KeyCompImage, typeof(UnityEngine.UI.Image) },
            { KeyCompRawImage, typeof(UnityEngine.UI.RawImage) },
            { KeyCompText, typeof(UnityEngine.UI.Text) },
            { KeyCompButton, typeof(UnityEngine.UI.Button) },
            { KeyCompInput, typeof(UnityEngine.UI.InputField) },
        };

        #region value sync

        /// <summary>
        /// A missing active value keeps the current activeSelf, so the state changes only when the
        /// data sets it.
        /// </summary>
        public static void UpdateGameObject(this GameObject go, object data)
        {
            go.SetActive(ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.Active), go.activeSelf));
        }

        public static void UpdateBehaviour(this Behaviour comp, object data)
        {
            comp.enabled = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.Active), comp.enabled);
        }

        /// <summary>
        /// Sets a public field by name through reflection; the value must be assignable to the
        /// field's type.
        /// </summary>
        public static void UpdateField(UnityEngine.Object component, string fieldName, object value)
        {
            component.GetType().GetField(fieldName).SetValue(component, value);
        }

        public static void UpdateProperty(UnityEngine.Object comp, string propName, object value)
        {
            comp.GetType().GetProperty(propName).SetValue(comp, value);
        }

        public static void UpdateMethod(UnityEngine.Object comp, string methodName, object methodValue)
        {
            // Overloads are picked by the runtime types of the arguments, so a boxed long will not
            // match an int parameter. With no args, an empty type list selects the parameterless
            // method.
            var mArgs = ClojureObjectConverter.CastEnumerable(KeyMethodArgs.invoke(methodValue))?.ToArray();
            var argsType = mArgs?.Select(arg => arg.GetType()).ToArray();
            comp.GetType().GetMethod(methodName, argsType).Invoke(comp, mArgs);
        }

        /// <summary>
        /// Returns the component itself if it is already a T. Otherwise it destroys the component
        /// at once and adds a new T to the same object, so the old state is lost and callers must
        /// use the returned reference.
        /// </summary>
        public static T ReplaceComponentToType<T>(this Component comp) where T : Component
        {
            if (comp is T tComp)
            {
                return tComp;
            }
            var gameObject = comp.gameObject;
            UnityEngine.Object.DestroyImmediate(comp);
            return gameObject.AddComponent<T>();
        }

        #endregion
    }
}
