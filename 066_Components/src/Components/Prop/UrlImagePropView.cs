/*
 * On each appearance update, fetches the BodyImageUrl image as a material through a named material
 * cache and puts it into the renderer's first shared material slot.
 */
using UnityEngine;
using Components.ResourceProvider;

namespace Components.Prop
{
    public class UrlImagePropView : PropAndRewardObject
    {
        [SerializeField] Renderer _imageRenderer;
        readonly MaterialCacheMgr _cacheMgr = MaterialCacheMgr.Get(nameof(UrlImagePropView));
        readonly WebImageDownloader _webImageDownloader = new WebImageDownloader();

        protected override async void UpdateAppr(Nornerio.CoreData.Prop.PropertyAppearance appr) {
            // sharedMaterials returns a copy of the array, so the edited array must be assigned
            // back to take effect.
            var mats = _imageRenderer.sharedMaterials;
            mats[0] = await _webImageDownloader.GetMaterialFromUrl(_cacheMgr, mats[0], appr.BodyImageUrl);
            _imageRenderer.sharedMaterials = mats;
        }
    }
}
