/*
 * Syncs a UI Mask: its image comes from the Mask sub-map through ImageSyncer, and the mask graphic
 * is hidden unless ShowMask is true.
 */
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class MaskSyncer : AUISyncer<MaskView>
    {
        private ImageSyncer _imageSyncer;

        public MaskSyncer(ImageSyncer imageSyncer)
        {
            _imageSyncer = imageSyncer;
        }

        public override string SupportType => "mask";
        public override void Sync(object data, MaskView ui)
        {
            // The mask image defaults to catching raycasts.
            _imageSyncer.SyncInner(ClojureObjectConverter.Get(data, UIField.Mask), ui.image, true);
            ui.mask.showMaskGraphic = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.ShowMask), false);
        }
    }

    /// <summary>
    /// Pairs the mask's ImageView with the Mask component it controls.
    /// </summary>
    public class MaskView : APrefabView
    {
        public ImageView image;
        public Mask mask;
    }
}
