/*
 * Syncs TMP text, starting from the default font on every sync. Without a face image the text is
 * updated at once. With one, the image is loaded through the resource provider, and the text
 * update receives whether the result is a Sprite with a texture.
 */
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class TextSyncer : AUISyncer<TextView>
    {
        private readonly TMP_FontAsset _defaultFont;
        private readonly ResourceProvider _resourceProvider;

        public TextSyncer(TMP_FontAsset defaultFont, ResourceProvider resourceProvider)
        {
            _defaultFont = defaultFont;
            _resourceProvider = resourceProvider;
        }

        public override string SupportType => "text";

        public override void Sync(object data, TextView ui)
        {
            ui.text.font = _defaultFont;
            var face = ClojureObjectConverter.Get(data, UIField.Face);
            var faceImage = face != null ? ClojureObjectConverter.Get(face, UIField.FaceImage) : null;
            // No face map, or a face map without an image, takes this direct path.
            if (faceImage == null)
            {
                TextComponents.UpdateText(ui.text, data, true);
                return;
            }

            GraphicComponents.UpdateImagesInData(ui, faceImage, _resourceProvider, (faceRes, _) =>
            {
                // The flag is true only for a Sprite whose texture is non-null; any other resource
                // gives false.
                TextComponents.UpdateText(ui.text, data, faceRes is Sprite sprite && sprite.texture);
                return null;
            });
        }
    }
}
