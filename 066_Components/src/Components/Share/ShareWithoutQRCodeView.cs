/*
 * Share panel without a QR code. It shows the platform buttons listed in the model, binds each to
 * the model's select callback, wires the close button, and displays the tips text.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.UI;
using Components.UniShare;
using UnityEngine;

namespace Components.Share
{
    public class ShareWithoutQRCodeViewModel
    {
        public bool IsShow;
        public SocialPlatform[] SupportPlatforms;
        public Action<SocialPlatform> OnSelectPlatform;
        public Action OnClose;
        public string Tips;
    }

    public class ShareWithoutQRCodeView : ModelingView<ShareWithoutQRCodeViewModel>
    {
        [SerializeField] private PlatformItem[] platformItems;
        [SerializeField] private FlagView vClose;
        [SerializeField] private FlagView vTips;


        /// <summary>
        /// When IsShow is false, only the active state changes.
        /// </summary>
        public override Task UpdateView(ShareWithoutQRCodeViewModel model)
        {
            gameObject.SetActive(model.IsShow);
            if (model.IsShow)
            {
                platformItems.ForEach(item =>
                {
                    // Visibility follows membership in SupportPlatforms. Hidden items still
                    // receive a listener.
                    item.view.Show(model.SupportPlatforms.Contains(item.platformType))
                        .SetSingleListener(() => model.OnSelectPlatform(item.platformType));
                });
                // Unlike the QR version, closing does not hide this panel. It only calls OnClose,
                // without a null check.
                vClose.SetSingleListener(() => model.OnClose());
                vTips.Show(model.Tips, true);
            }

            return Task.CompletedTask;
        }
    }
}
