/*
 * Syncs an input view by updating the TMP input field and delegating its background to ImageSyncer
 * and its placeholder and text to TextSyncer. A HasEdited flag on the view stops incoming text
 * from overwriting what the user typed unless ForceSyncText is set.
 */
using System;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using TMPro;
using UnityEngine;

namespace Nornerio.UI.Unity.BasicViews
{
    public class InputSyncer : AUISyncer<InputView>
    {
        private readonly TextSyncer _textSyncer;
        private readonly ImageSyncer _imageSyncer;
        private readonly Action<object> _onEvent;

        public InputSyncer(TextSyncer textSyncer, ImageSyncer imageSyncer, Action<object> onEvent)
        {
            _textSyncer = textSyncer;
            _imageSyncer = imageSyncer;
            _onEvent = onEvent;
        }

        public override string SupportType => "input";

        public override void Sync(object data, InputView ui)
        {
            InputFieldComponents.UpdateInputField(ui.inputField, data, _onEvent, true);
            // The background image defaults to catching raycasts.
            _imageSyncer.SyncInner(ClojureObjectConverter.Get(data, UIField.InputImage), ui.image, true);
            _textSyncer.Sync(ClojureObjectConverter.Get(data, UIField.InputPlaceholder), ui.placeholder);
            // Example: after the user types, a sync with new text leaves the field alone until
            // data arrives with ForceSyncText true.
            if (ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.ForceSyncText), false) || !ui.HasEdited)
                _textSyncer.Sync(ClojureObjectConverter.Get(data, UIField.InputText), ui.text);
            // Both value changes and end of editing mark the view as edited.
            ui.inputField.onValueChanged.AddListener(_ => ui.HasEdited = true);
            ui.inputField.onEndEdit.AddListener(_ => ui.HasEdited = true);
        }
    }
}
