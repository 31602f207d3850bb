/*
 * Plain value bundle for a transform: position, scale and rotation, with the rotation held both as
 * a Vector3 and as a Quaternion, and nothing here keeps those two in step.
 */
using System;
using System.Collections.Generic;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;
using Type = System.Type;
using IEnumerator = System.Collections.IEnumerator;
using Vector3 = UnityEngine.Vector3;
using KV = clojure.lang.IMapEntry;
using Keyword = clojure.lang.Keyword;
using RT = clojure.lang.RT;
using IPersistentMap = clojure.lang.IPersistentMap;
using IPersistentCollection = clojure.lang.IPersistentCollection;
using RectTransform = UnityEngine.RectTransform;

namespace Nornerio.UI.Unity.Components {
    /// <summary>
    /// Being a struct, each assignment copies all four fields.
    /// </summary>
    public struct TransformValue {
        public Vector3 Position;
        public Vector3 Scale;
        public Vector3 Rotation;
        public Quaternion Quaternion;
    }
}
