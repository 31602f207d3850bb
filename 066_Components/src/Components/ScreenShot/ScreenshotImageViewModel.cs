/*
 * Carries the data ScreenshotImageView.UpdateView reads to decide whether to show, which layout to
 * build and which callbacks to run. The constructor is private, so instances come only from the
 * three factories: Hide, ShareProp for prop cards and ShareScreenshot for plain screenshots.
 */
using System;
using System.Threading.Tasks;
using Nornerio.CoreData.Prop;
using ViewComponents.ScreenCapture;

namespace Components.ScreenShot
{
    public class ScreenshotImageViewModel
    {
        public bool IsShow;
        public ScreenshotImageType ImageType;
        public PropertyShareStyle ShareStyle;
        public string Sharer;
        public string QRCodeToShow;
        public Property PropToShow;
        /// <summary>
        /// Awaited by the view before content is filled in, and it receives the same options that
        /// are later passed to OnShowDone.
        /// </summary>
        public Func<ScreenShotOptions, Task> OnShowBegin;
        public Action<ScreenShotOptions> OnShowDone;

        /// <summary>
        /// Private so callers must use the factories, which set consistent field combinations.
        /// </summary>
        private ScreenshotImageViewModel()
        {
        }

        static public ScreenshotImageViewModel Hide()
        {
            // Every other field keeps its default, because the view reads nothing else when IsShow
            // is false.
            return new ScreenshotImageViewModel() { IsShow = false };
        }

        /// <summary>
        /// 道具分享对象组装
        /// </summary>
        static public ScreenshotImageViewModel ShareProp(string sharer,
            Property propToShow,
            string qrCodeToShow,
            Action<ScreenShotOptions> onShowDone)
        {
            // ShareStyle is read from propToShow, so a null prop throws here; OnShowBegin is left
            // null.
            return new ScreenshotImageViewModel()
            {
                IsShow = true,
                ImageType = ScreenshotImageType.TransferProp,
                ShareStyle = propToShow.ShareStyle,
                Sharer = sharer,
                PropToShow = propToShow,
                QRCodeToShow = qrCodeToShow,
                OnShowDone = onShowDone
            };
        }

        /// <summary>
        /// 截图分享对象组装
        /// </summary>
        static public ScreenshotImageViewModel ShareScreenshot(string qrCodeToShow, Func<ScreenShotOptions, Task> onShowBegin, Action<ScreenShotOptions> onShowDone)
        {
            // Sharer, PropToShow and ShareStyle stay unset because the screenshot path does not
            // read them.
            return new ScreenshotImageViewModel()
            {
                IsShow = true,
                ImageType = ScreenshotImageType.Screenshot,
                QRCodeToShow = qrCodeToShow,
                OnShowBegin = onShowBegin,
                OnShowDone = onShowDone,
            };
        }
    }
}
