/*
 * Extension helpers that turn a string into a Clojure keyword and Unity vectors into Clojure
 * vectors of their components.
 */
using Nornerio.ClojureTool;
using UnityEngine;

namespace Nornerio.UI.Unity.Parser
{
    public static class CljTool
    {
        public static object ToKeyword(this string name) => Clj.Keyword(name);

        public static object ToVector(this Vector2 v2) => Clj.Vector(v2.x, v2.y);

        public static object ToVector(this Vector3 v3) => Clj.Vector(v3.x, v3.y, v3.z);

        /// <summary>
        /// Not an extension method; it flattens two Vector2s into one four-element vector ordered
        /// v.x, v.y, v1.x, v1.y.
        /// </summary>
        public static object ToVector(Vector2 v, Vector2 v1) => Clj.Vector(v.x, v.y, v1.x, v1.y);
    }
}
