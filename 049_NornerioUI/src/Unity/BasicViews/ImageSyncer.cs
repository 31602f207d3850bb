/*
 * Fills an ImageView's graphic from data, with images fetched through a resource provider. The
 * second constructor adapts a resource manager provider through the bridge. SyncInner lets the
 * input, mask and scroll-view syncers choose whether an image with no explicit setting catches
 * raycasts; a plain image sync passes false.
 */
using System;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Anim;
using Nornerio.UI.Unity.Components;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ImageSyncer : AUISyncer<ImageView>
    {
        private readonly ResourceProvider _resourceProvider;

        public ImageSyncer(ResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
        }

        public ImageSyncer(ResourceManager.IResourceProvider spriteProvider)
            : this(ResourceProviderBridge.CreateResourceProvider(spriteProvider))
        {
        }

        public override string SupportType => "image";

        public override void Sync(object data, ImageView ui)
        {
            SyncInner(data, ui, false);
        }

        internal void SyncInner(object data, ImageView ui, bool defaultAsRaycastTarget)
        {
            GraphicComponents.UpdateImagesInData(ui, data, _resourceProvider, (imageRes, isExternal) =>
            {
                // The returned graphic is stored back on the view, so later updates and syncs act
                // on whichever graphic ReplaceGraphicByResource returns.
                ui.image = GraphicComponents.ReplaceGraphicByResource(ui.image, imageRes);
                return GraphicComponents.UpdateGraphicWithResource(ui.image, data, imageRes, isExternal, defaultAsRaycastTarget, true);
            });
        }
    }
}
