/*
 * Turns TextMeshPro and legacy Unity input fields into Clojure maps. Each kind has a chain of
 * overloads. The bare one records the character limit, line type, content type and the
 * Selectable's interactable flag. The defaultData one adds the parsed placeholder and text
 * children and reports, through parsedObjects, the child transforms it has covered. The image one
 * filters that result against the Type.Input defaults and attaches the parsed background image.
 * Both enum fields are written as keywords through the legacy InputField enum mappers.
 */
using System.Collections.Generic;
using static Nornerio.UI.Unity.Parser.FilterTool;
using TMPro;
using Clojure = clojure.lang;
using Lang = Nornerio.ClojureTool.Clj;
using Nornerio.UI.Unity.Components;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.UI;
using UIBehaviour = UnityEngine.EventSystems.UIBehaviour;

namespace Nornerio.UI.Unity.Parser.UIParser
{
    public static class InputFieldParser
    {
        /// <summary>
        /// 剔除默认的複製資料
        /// </summary>
        public static object Parse(this TMP_InputField i,
            UnityEngine.UI.Image img,
            Dictionary<Type, object> defaultData,
            out HashSet<Transform> parsedObjects)
        {
            // The image entry is assoc'ed after RemoveDuplicate, so it stays in the map whatever
            // the Input defaults hold.
            var data = Parse(i, defaultData, out parsedObjects);
            return RemoveDuplicate(defaultData[Type.Input], data).CastMap().assoc(UIField.InputImage, img.Parse(defaultData[Type.SelectableImage]));
        }
        public static object Parse(this TMP_InputField i,
            Dictionary<Type, object> defaultData,
            out HashSet<Transform> parsedObjects)
        {
            // The placeholder and textComponent must be set, and placeholder must be a TMP_Text
            // for the cast below. The textViewport transform is also marked as covered here.
            parsedObjects = new HashSet<Transform> { i.placeholder.transform, i.textComponent.transform, i.textViewport };
            // A LayoutElement counts only when it is the sole UI behaviour on its GameObject; it
            // is then marked as covered too.
            if (UIParser.TryGetSingleUIComponentInChildren<LayoutElement>(i, out var le))
            {
                parsedObjects.Add(le.transform);
            }
            return i.Parse().CastMap()
                .assoc(UIField.InputPlaceholder, ((TMP_Text)i.placeholder).Parse(defaultData))
                .assoc(UIField.InputText, i.textComponent.Parse(defaultData));
        }
        public static

            object Parse(this TMP_InputField i)
        {
            // The TMP enums are cast to the legacy InputField enums by numeric value, so one pair
            // of keyword mappers serves both kinds. The Selectable map's entries are then merged
            // in by cons.
            return Lang.Map(UIField.CharacterLimit, i.characterLimit,
                    UIField.LineType, ((InputField.LineType)i.lineType).ToKeyword(),
                    UIField.ContentType, ((InputField.ContentType)i.contentType).ToKeyword())
                .cons(UIParser.Parse((Selectable)i));
        }

        /// <summary>
        /// 剔除默認的複製資料
        /// </summary>
        public static

            object Parse(this InputField i,
            UnityEngine.UI.Image img,
            Dictionary<Type, object> defaultData,
            out HashSet<Transform> parsedObjects)
        {
            var data = Parse(i, defaultData, out parsedObjects);
            return RemoveDuplicate(defaultData[Type.Input], data).CastMap().assoc(UIField.InputImage, img.Parse(defaultData[Type.SelectableImage]));
        }

        public static object Parse(this InputField i,
            Dictionary<Type, object> defaultData,
            out HashSet<Transform> parsedObjects)
        {
            var found = UIParser.TryGetSingleUIComponentInChildren(i, out LayoutElement le);
            // Unlike the TMP version, no viewport transform is recorded.
            parsedObjects = new HashSet<Transform> { i.placeholder.transform, i.textComponent.transform };
            if (found)
            {
                parsedObjects.Add(le.transform);
            }
            return i.Parse().CastMap()
                .assoc(UIField.InputPlaceholder, ((Text)i.placeholder).Parse(defaultData))
                .assoc(UIField.InputText, i.textComponent.Parse(defaultData));
        }
        public static object Parse(this InputField i)
        {
            return Lang.Map(UIField.CharacterLimit, i.characterLimit,
                    UIField.LineType, i.lineType.ToKeyword(),
                    UIField.ContentType, i.contentType.ToKeyword())
                .cons(UIParser.Parse((Selectable)i));
        }

        /// <summary>
        /// Names the three LineType members; a numeric value outside them, such as one arriving
        /// through the cast above, throws.
        /// </summary>
        private static object ToKeyword(this InputField.LineType type)
        {
            return Lang.Keyword(type switch
            {
                InputField.LineType.SingleLine => "single-line",
                InputField.LineType.MultiLineSubmit => "multi-line-submit",
                InputField.LineType.MultiLineNewline => "multi-line-newline",
                _ => throw new System.Exception($"not support InputField.LineType {type}")
            });
        }

        /// <summary>
        /// Keyword names do not always follow member names: IntegerNumber becomes "integer" and
        /// EmailAddress becomes "email".
        /// </summary>
        private static object ToKeyword(this InputField.ContentType type)
        {
            return Lang.Keyword(type switch
            {
                InputField.ContentType.Standard => "standard",
                InputField.ContentType.Autocorrected => "autocorrected",
                InputField.ContentType.IntegerNumber => "integer",
                InputField.ContentType.DecimalNumber => "decimal",
                InputField.ContentType.Alphanumeric => "alpha-numeric",
                InputField.ContentType.Name => "name",
                InputField.ContentType.EmailAddress => "email",
                InputField.ContentType.Password => "password",
                InputField.ContentType.Pin => "pin",
                InputField.ContentType.Custom => "custom",
                _ => throw new System.Exception($"not support InputField.ContentType {type}")
            });
        }
    }
}
