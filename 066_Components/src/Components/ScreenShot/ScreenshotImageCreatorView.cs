/*
 * Lazily creates one screenshot image view from a prefab chosen by share style, forwards every
 * shown model to it, and destroys it when a model asks to hide.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Nornerio.CoreData;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.ScreenShot
{
    public class ScreenshotImageCreatorView : ModelingView<ScreenshotImageViewModel>
    {
        [Serializable]
        private class ShareStyleConfig
        {
            public PropertyShareStyle Style;
            public ScreenshotImageView Prefab;
        }

        [SerializeField] private ShareStyleConfig[] shareStyleConfig;
        [SerializeField] private ScreenshotImageView prefab;
        private ScreenshotImageView _view;
        public override Task UpdateView(ScreenshotImageViewModel model)
        {
            if (model.IsShow)
            {
                if (_view == null)
                {
                    // The prefab is chosen only while no view exists, so a later ShareStyle change
                    // keeps the view already created. When no entry matches, or the match has no
                    // prefab, the first entry is used, so the array needs at least one element.
                    var item = (shareStyleConfig.FirstOrDefault(sc => sc.Style == model.ShareStyle))?.Prefab;
                    if (item == null)
                    {
                        item = shareStyleConfig[0].Prefab;
                    }
                    _view = Instantiate(item);
                }

                _view.UpdateView(model);
            }
            else if(_view != null)
            {
                // Clearing the reference after destroying lets the next shown model choose a
                // prefab again.
                Destroy(_view.gameObject);
                _view = null;
            }
            return Task.CompletedTask;
        }
    }
}
