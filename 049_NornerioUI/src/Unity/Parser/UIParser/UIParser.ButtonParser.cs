/*
 * Parses a Button into Clojure data in three layers. The base layer is the shared Selectable data.
 * The middle layer adds the button's child text and reports that child as consumed, so the
 * hierarchy walk does not emit it again. The outer layer filters the result against the Button
 * default and attaches the button image, filtered against the SelectableImage default.
 */
using System.Collections.Generic;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using Nornerio.UI.Unity.Parser;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Parser.UIParser
{
    /// <summary>
    /// In the outer overload the image is attached after filtering, so the button-image key is
    /// always present, even when the filtered image map is empty.
    /// </summary>
    public static class ButtonParser
    {
        /// <summary>
        /// Parse button
        /// </summary>
        /// <param name="b"></param>
        /// <param name="i">button image</param>
        /// <param name="defaultData"></param>
        /// <param name="parsedObjects"></param>
        /// <returns></returns>
        public static object Parse(
            this Button b,
            Image i,
            Dictionary<FilterTool.Type, object> defaultData,
            out HashSet<Transform> parsedObjects) =>
            ClojureObjectConverter.CastMap(FilterTool.RemoveDuplicate(defaultData[FilterTool.Type.Button], b.Parse(defaultData,out parsedObjects)))
                .assoc(UIField.ButtonImage,
                    i.Parse(defaultData[FilterTool.Type.SelectableImage]));

        /// <summary>
        /// Parse button
        /// </summary>
        /// <param name="b"></param>
        /// <param name="defaultData"></param>
        /// <param name="parsedObjects"></param>
        /// <returns></returns>
        public static object Parse(this Button b, 
            Dictionary<FilterTool.Type,object> defaultData,
            out HashSet<Transform> parsedObjects)
        {
            parsedObjects = new HashSet<Transform>();
            // Starts from the Selectable data. A child legacy Text is looked for before a
            // TextMeshPro text, and at most one of them is used.
            var buttonData = ClojureObjectConverter.CastMap(Parse(b));
            // parse child text data
            if (UIParser.TryGetSingleUIComponentInChildren(b, out Text childText))
            {
                
                // Recording the child transform makes Parser skip it, so its text appears only
                // under button-text and not as a separate node.
                parsedObjects.Add(childText.transform);
                buttonData = buttonData.assoc(UIField.ButtonText,childText.Parse(defaultData));
            }
            else if (UIParser.TryGetSingleUIComponentInChildren(b, out TextMeshProUGUI childTextMesh))
            {
                
                parsedObjects.Add(childTextMesh.transform);
                buttonData = buttonData.assoc(UIField.ButtonText, childTextMesh.Parse(defaultData));
            }

            return buttonData;
        }

        /// <summary>
        /// Parse Button
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static object Parse(this Button b) => UIParser.Parse((Selectable)b);
    }
}
