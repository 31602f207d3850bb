/*
 * Shared helpers for the UI parsers: Clojure maps of the MaskableGraphic and Selectable base
 * properties, and a search for a child component that stands alone on its GameObject.
 */
using System;
using UnityEngine;
using Nornerio.ClojureTool;
using Lang = Nornerio.ClojureTool.Clj;
using Nornerio.UI.Unity.Components;
using Clojure = clojure.lang;

namespace Nornerio.UI.Unity.Parser.UIParser
{
    public static class UIParser
    {
        public static object Parse(UnityEngine.UI.MaskableGraphic mg)
        {
            return Lang.Map(UIField.RaycastTarget, mg.raycastTarget, UIField.Color, mg.color.ToHexString());
        }

        public static object Parse(UnityEngine.UI.Selectable s)
        {
            return Lang.Map(UIField.Interactable, s.interactable);
        }
        public static bool TryGetSingleUIComponentInChildren<T>(UnityEngine.EventSystems.UIBehaviour current, out T component) where T : UnityEngine.EventSystems.UIBehaviour
        {
            var les = current.GetComponentsInChildren<T>();
            // GetComponentsInChildren includes current's own GameObject. The first match whose
            // GameObject has exactly one UIBehaviour wins, and component is null when none does.
            int index = Array.FindIndex(les, le => le.GetComponents<UnityEngine.EventSystems.UIBehaviour>().Length == 1);
            component = index >= 0 ? les[index] : default;
            return index >= 0;
        }
    }
}
