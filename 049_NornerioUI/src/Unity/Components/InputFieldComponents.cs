/*
 * Copies input-field settings from a Clojure data map onto TextMeshPro or legacy Unity input
 * fields and wires their value-changed and end-edit events to one callback. Both overloads set
 * interactable, character limit, content type and line type, then events, in that order. Keyword
 * names are parsed into legacy InputField enums and converted to TMP enums by integer value. With
 * fill true, missing fields reset to defaults; with fill false, they keep the field's current
 * values.
 */
using System;
using Nornerio.ClojureTool;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using static Nornerio.ClojureTool.Clj;

namespace Nornerio.UI.Unity.Components
{
    public static class InputFieldComponents
    {
        /// <summary>
        /// event-id is added to each event map with one of the namespaced ids below, so the
        /// callback can tell value changes from end of editing; input-text carries the field's
        /// string.
        /// </summary>
        private static readonly clojure.lang.Keyword KeyInputText = Keyword("input-text");
        private static readonly clojure.lang.Keyword KeyEventId = Keyword("event-id");
        private static readonly clojure.lang.Keyword KeyEventIdValueChanged = Keyword("event-id", "input-value-changed");
        private static readonly clojure.lang.Keyword KeyEventIdEndEdit = Keyword("event-id", "input-end-edit");


        // TMP_InputField
        internal static void UpdateInputField(this TMP_InputField input, object data, Action<object> onEvent,
            bool fill = true)
        {
            // Defaults under fill are interactable true, limit 0, Standard content and SingleLine.
            input.interactable = ClojureObjectConverter.Get(data, UIField.Interactable).CastBool(
                fill || input.interactable);
            input.characterLimit = ClojureObjectConverter.Get(data, UIField.CharacterLimit).CastInt(
                fill ? 0 : input.characterLimit);
            // The name is parsed to the legacy enum first, then converted to the TMP enum by its
            // integer value.
            input.contentType = ClojureObjectConverter.Get(data, UIField.ContentType).CastKeyword()?.Name
                                    ?.ToContent().CastTMPContent()
                                ?? (fill ? TMP_InputField.ContentType.Standard : input.contentType);
            input.lineType = ClojureObjectConverter.Get(data, UIField.LineType).CastKeyword()?.Name?.ToLine()
                .CastTMPLine()
                             ?? (fill ? TMP_InputField.LineType.SingleLine : input.lineType);

            input.onValueChanged.UpdateInputFieldEvents(ClojureObjectConverter.Get(data, UIField.OnValueChanged),
                KeyEventIdValueChanged,
                onEvent, fill);
            input.onEndEdit.UpdateInputFieldEvents(ClojureObjectConverter.Get(data, UIField.OnEndEdit),
                KeyEventIdEndEdit,
                onEvent, fill);
        }

        internal static void UpdateInputField(this UnityEngine.UI.InputField input, object data, Action<object> onEvent,
            bool fill = true)
        {
            input.interactable = ClojureObjectConverter.Get(data, UIField.Interactable).CastBool(
                fill || input.interactable);
            input.characterLimit = ClojureObjectConverter.Get(data, UIField.CharacterLimit).CastInt(
                fill ? 0 : input.characterLimit);
            input.contentType = ClojureObjectConverter.Get(data, UIField.ContentType).CastKeyword()?.Name
                                    ?.ToContent()
                                ?? (fill ? InputField.ContentType.Standard : input.contentType);
            input.lineType = ClojureObjectConverter.Get(data, UIField.LineType).CastKeyword()?.Name?.ToLine()
                             ?? (fill ? InputField.LineType.SingleLine : input.lineType);

            input.onValueChanged.UpdateInputFieldEvents(ClojureObjectConverter.Get(data, UIField.OnValueChanged),
                KeyEventIdValueChanged,
                onEvent, fill);
            input.onEndEdit.UpdateInputFieldEvents(ClojureObjectConverter.Get(data, UIField.OnEndEdit),
                KeyEventIdEndEdit,
                onEvent, fill);
        }

        /// <summary>
        /// eventDefine must be a map to count as defined. Listeners are cleared when filling or
        /// when a new event is defined, so with fill false and no definition the existing listeners
        /// stay. The one listener added sends the map plus the current text, e.g. defined {:x 1} on
        /// end edit with "hi" sends {:x 1, :event-id :event-id/input-end-edit, :input-text "hi"}.
        /// </summary>
        private static void UpdateInputFieldEvents(this UnityEvent<string> inputEvent,
            object? eventDefine, object eventId, Action<object>? onDefinedEvent, bool fill)
        {
            var definedEvent = eventDefine.CastMap()?.assoc(KeyEventId, eventId);
            var withEvent = definedEvent != null && onDefinedEvent != null;
            if (fill || withEvent)
                inputEvent.RemoveAllListeners();
            if (withEvent)
                inputEvent.AddListener(value => { onDefinedEvent!(definedEvent!.assoc(KeyInputText, value)); });
        }

        /// <summary>
        /// Converts by numeric value, so it relies on both LineType enums sharing their numbering.
        /// </summary>
        private static TMP_InputField.LineType CastTMPLine(this InputField.LineType type)
        {
            return (TMP_InputField.LineType)Enum.ToObject(typeof(TMP_InputField.LineType), (int)type);
        }

        /// <summary>
        /// Same numeric conversion for ContentType, relying on matching values in both enums.
        /// </summary>
        private static TMP_InputField.ContentType CastTMPContent(this InputField.ContentType type)
        {
            return (TMP_InputField.ContentType)Enum.ToObject(typeof(TMP_InputField.ContentType), (int)type);
        }

        /// <summary>
        /// A null name gives SingleLine; unknown names throw.
        /// </summary>
        internal static InputField.LineType ToLine(this string type)
        {
            return type switch
            {
                null => InputField.LineType.SingleLine,
                "single-line" => InputField.LineType.SingleLine,
                "multi-line-submit" => InputField.LineType.MultiLineSubmit,
                "multi-line-newline" => InputField.LineType.MultiLineNewline,
                _ => throw new Exception("not support line-type " + type)
            };
        }

        /// <summary>
        /// Short names map to Unity values, e.g. "integer" to IntegerNumber and "email" to
        /// EmailAddress; null gives Standard and unknown names throw.
        /// </summary>
        internal static InputField.ContentType ToContent(this string type)
        {
            return type switch
            {
                null => InputField.ContentType.Standard,
                "standard" => InputField.ContentType.Standard,
                "autocorrected" => InputField.ContentType.Autocorrected,
                "integer" => InputField.ContentType.IntegerNumber,
                "decimal" => InputField.ContentType.DecimalNumber,
                "alpha-numeric" => InputField.ContentType.Alphanumeric,
                "name" => InputField.ContentType.Name,
                "email" => InputField.ContentType.EmailAddress,
                "password" => InputField.ContentType.Password,
                "pin" => InputField.ContentType.Pin,
                "custom" => InputField.ContentType.Custom,
                _ => throw new Exception("not support content-type " + type)
            };
        }
    }
}
