/*
 * Share panel that lists the supported platforms and displays a QR code for a given string.
 * Clicking a platform reports it through the model, and the close button hides the panel itself
 * before calling the model's close callback.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.QRCode;
using Components.UI;
using Components.UniShare;
using UnityEngine;

namespace Components.Share
{
    /// <summary>
    /// Adds the string to encode to the model shared with the panel that has no QR code.
    /// </summary>
    public class ShareWithQRCodeViewModel : ShareWithoutQRCodeViewModel
    {
        public string QRCodeToShare;
    }

    /// <summary>
    /// Serialized pairing of a platform button with its platform, used by both share panels.
    /// </summary>
    [Serializable]
    public class PlatformItem
    {
        public FlagView view;
        public SocialPlatform platformType;
    }

    public class ShareWithQRCodeView : ModelingView<ShareWithQRCodeViewModel>
    {
        [SerializeField] private PlatformItem[] platformItems;
        [SerializeField] private FlagView vClose;
        [SerializeField] private QRCodeView vQRCode;
        [SerializeField] private FlagView vPCTips; // 二维码页面分享按钮下方的描述

        public override Task UpdateView(ShareWithQRCodeViewModel model)
        {
            // When hidden, nothing else is updated.
            gameObject.SetActive(model.IsShow); 
            if (model.IsShow)
            {
                platformItems.ForEach(item =>
                {
                    // Each item is shown only when its platform is in SupportPlatforms. Its
                    // listener reports that item's own platform.
                    item.view.Show(model.SupportPlatforms.Contains(item.platformType))
                        .SetSingleListener(() => model.OnSelectPlatform(item.platformType));
                });
                vPCTips.Show(FeatureConfig.IsPC); 
                vClose.SetSingleListener(() =>
                {
                    // The panel deactivates itself before OnClose runs, and OnClose may be null.
                    gameObject.SetActive(false);
                    model.OnClose?.Invoke();
                });
                vQRCode.Show(model.QRCodeToShare);
            }

            return Task.CompletedTask;
        }
    }
}
