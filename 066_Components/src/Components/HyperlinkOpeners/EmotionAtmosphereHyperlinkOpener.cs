/*
 * Opens emotion-atmosphere hyperlinks by publishing an EmotionAtmosphereView model, built from the
 * link's atmosphere id and audio, on the view PubSub. The link is returned once that publish task
 * completes.
 */
using System.Threading.Tasks;
using System;
using Common;
using Components.Avatar;
using Components.EmotionAtmosphere;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners
{    
    public class EmotionAtmosphereHyperlinkOpener : AHyperlinkOpener<EmotionAtmosphereHyperlink>
    {
        private readonly PubSub _view;

        public EmotionAtmosphereHyperlinkOpener(PubSub view, PubSub topic)
        {
            _view = view;
        }

        public override async Task<EmotionAtmosphereHyperlink> OpenAsync(EmotionAtmosphereHyperlink hyperlink)
        {
            await RefreshView(hyperlink);

            return hyperlink;
        }

        private Task RefreshView(EmotionAtmosphereHyperlink hyperlink)
        {
            // The link's audio field becomes the model's background-music id; only id and that
            // music id are set, so the other model fields keep their defaults.
            var targetModel = new EmotionAtmosphereView.Model()
            {
                id = hyperlink.EmotionAtmosphereId,
                emotionBgmId = hyperlink.audio,
            };
            
            return _view.Publish(targetModel);
        }
    }
}
