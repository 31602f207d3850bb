/*
 * Syncs a button view from a data map. The Button gets the whole data and the click callback. The
 * image and text parts are handed to the shared image and text syncers with the values under the
 * button-image and button-text fields.
 */
using System;
using Nornerio.UI.Unity.Components;
using Nornerio.ClojureTool;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ButtonSyncer:AUISyncer<ButtonView>
    {
        private readonly TextSyncer _textSyncer;
        private readonly ImageSyncer _imageSyncer;
        private readonly Action<object> _onClick;

        public ButtonSyncer(TextSyncer textSyncer,ImageSyncer imageSyncer,Action<object>onClick)
        {
            _textSyncer = textSyncer;
            _imageSyncer = imageSyncer;
            _onClick = onClick;
        }
        public override string SupportType => "button";
        /// <summary>
        /// The button is updated first, then the image, then the text. Each part reads its own
        /// value, so a map missing either nested field still updates the button itself.
        /// </summary>
        public override void Sync(object data, ButtonView ui)
        {
            ui.button.UpdateButton(data,_onClick,true);
            _imageSyncer.SyncInner(ClojureObjectConverter.Get(data,UIField.ButtonImage),ui.image,true);
            _textSyncer.Sync(ClojureObjectConverter.Get(data,UIField.ButtonText),ui.text);
        }
    }
}
