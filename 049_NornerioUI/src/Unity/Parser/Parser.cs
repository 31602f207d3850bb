/*
 * Turns a Unity UI hierarchy into nested Clojure maps. Parse walks the children of the given root
 * depth first. For each child, ParseComponent classifies it by its first matching UI component,
 * adds its name and layout data filtered against the defaults, and reports any child transforms it
 * already consumed. TraversalChildrenOfRoot skips those consumed children, recurses into the rest
 * and stores them under the children key. The defaults dictionary must hold the Layout and Image
 * entries read here plus those the component parsers read.
 */
using System;
using System.Collections.Generic;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using Nornerio.UI.Unity.Parser.UIParser;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Parser
{
    public static class Parser
    {
        /// <summary>
        /// The root itself is not parsed, only its children. The result is the single child's map,
        /// and several children make it throw.
        /// </summary>
        public static object Parse(Transform root, Dictionary<FilterTool.Type, object> defaultData) =>
            ConvertDataToMap(
                TraversalChildrenOfRoot(root, ParseComponent, defaultData, new HashSet<Transform>()));

        internal static object ConvertDataToMap(object vector)
        {
            var nodes = ClojureObjectConverter.CastVector(vector);
            // A root with one child yields that child's map. Two or more children throw, because
            // the result is one tree rather than a list.
            if (nodes is not null && nodes.count() > 1)
                throw new Exception($"not support multiple root nodes. rootCount: {nodes.count()}");
            return nodes == null ? null : ((Indexed)nodes).nth(0);
        }

        internal static object TraversalChildrenOfRoot(
            Transform root,
            ParseComponentFunc parse,
            Dictionary<FilterTool.Type, object> defaultData,
            HashSet<Transform> parsedChildren)
        {
            var childrenCount = root.childCount;
            // parsedChildren holds children already consumed by the parent's own parser, so the
            // vector is sized to the remaining ones. Only entries that are direct children of root
            // are counted.
            var noParsedChildrenCount = childrenCount;
            foreach (var parsed in parsedChildren)
                if (parsed != null && parsed.parent == root) noParsedChildrenCount--;
            // Returning null rather than an empty vector lets the caller leave the children key
            // out for leaves and for nodes whose children were all consumed.
            if (childrenCount == 0 || noParsedChildrenCount == 0)
                return null;
            var index = 0;
            var sibling = new object[noParsedChildrenCount];
            for (var i = 0; i < childrenCount; i++)
            {
                var child = root.GetChild(i);
                // A consumed child is skipped together with its whole subtree.
                if (parsedChildren.Contains(child)) continue;
                var data = parse(child, defaultData, out var parsedObjects);
                // The consumed set from this child's own parse is passed down, so it only excludes
                // the child's direct children. For example, for a button with a Text child and an
                // Icon child, the button parser consumes the Text, so the vector under the button
                // holds only the Icon node.
                var children = TraversalChildrenOfRoot(child, parse, defaultData, parsedObjects);
                sibling[index] = children == null ? data : ClojureObjectConverter.CastMap(data).assoc(UIField.Children, children);
                index++;
            }

            return Clj.Vector(sibling);
        }

        #region PaserComponentFunc

        internal delegate object ParseComponentFunc(
            Transform currentTransform,
            Dictionary<FilterTool.Type, object> defaultData,
            out HashSet<Transform> parsedObjects);

        internal static ParseComponentFunc ParseComponent { get; } =
            (Transform currentTransform,
                Dictionary<FilterTool.Type, object> defaultData,
                out HashSet<Transform> parsedObjects) =>
            {
                // Starts empty, so text, image and plain nodes report no consumed children. The
                // button and input branches replace it through their out arguments.
                parsedObjects = new HashSet<Transform>();
                // Components are checked in a fixed priority: Button, TMP input field, legacy
                // InputField, TextMeshPro text, legacy Text, Image, and otherwise a plain node.
                // The first match wins, so a Button sharing its GameObject with an Image is parsed
                // as a button, and that Image becomes its button image.
                IPersistentMap component;

                // leaf
                if (currentTransform.TryGetComponent(out Button button))
                    component = ParseType(UIField.ButtonTypeKeyword).cons(ButtonParser
                        .Parse(button, GetImageOnCurrentTransform(), defaultData, out parsedObjects));
                else if (currentTransform.TryGetComponent(out TMP_InputField inputField))
                    component = ParseType(UIField.InputTypeKeyword).cons(InputFieldParser
                        .Parse(inputField, GetImageOnCurrentTransform(), defaultData, out parsedObjects));
                else if (currentTransform.TryGetComponent(out InputField inputField_))
                    component = ParseType(UIField.InputTypeKeyword).cons(InputFieldParser
                        .Parse(inputField_, GetImageOnCurrentTransform(), defaultData, out parsedObjects));
                else if (currentTransform.TryGetComponent(out TextMeshProUGUI textMesh))
                    component =
                        ParseType(UIField.TextTypeKeyword).cons(TextParser.Parse(textMesh, defaultData));
                else if (currentTransform.TryGetComponent(out Text text))
                    component = ParseType(UIField.TextTypeKeyword).cons(TextParser.Parse(text, defaultData));
                else if (currentTransform.TryGetComponent(out Image image))
                    component = ParseType(UIField.ImageTypeKeyword)
                        .cons(ImageParser.Parse(image, defaultData[FilterTool.Type.Image]));
                else component = ParseType(UIField.NodeTypeKeyword);

                // Layout data, merged last, is built in the same order as the Layout default
                // (element, then group, then rect transform) and filtered against it, so only
                // layout values that differ remain. A ContentSizeFitter on the same object decides
                // the group's size relation.
                component = Clj.Map(UIField.NameKeyword, currentTransform.name).cons(component);

                // ui node 
                return component.cons(
                    // remove duplicate
                    FilterTool.RemoveDuplicate(
                        defaultData[FilterTool.Type.Layout],
                        ClojureObjectConverter.CastMap(LayoutParser.ParseLayoutElement(currentTransform))
                            .cons(LayoutParser.ParseLayoutGroup(currentTransform,
                                currentTransform.TryGetComponent(out ContentSizeFitter _))).cons(
                                LayoutParser.ParseRectTransform(currentTransform))));

                // Reads the Image on the same GameObject, giving null when there is none.
                Image GetImageOnCurrentTransform() => currentTransform.GetComponent<Image>();
            };

        #endregion

        #region Utils

        /// <summary>
        /// Starts each node map with its entity type keyword.
        /// </summary>
        internal static clojure.lang.IPersistentMap ParseType(
            clojure.lang.Keyword type) => Clj.Map(UIField.EntityType, type);

        #endregion
    }
}
