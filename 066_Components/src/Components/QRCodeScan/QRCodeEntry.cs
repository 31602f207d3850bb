/*
 * Lets the player open a scan window, either at once or through a shown button, and hands that
 * window the scan callback. UpdateModel either opens the scanner straight away or shows the button
 * and stores the model's callback. The click handler publishes a click topic, opens the scanner,
 * hides the scanner feature tip and reports an analytics event. OpenScanner instantiates the
 * prefab and gives it whatever callback is stored at that moment.
 */
namespace Components.QRCodeScan
{
    using System;
    using System.Collections;
    using Components;
    using Components.Attributes;
    using Components.DataCenter;
    using Components.UI;
    using Home2;
    using UniRx;
    using UnityEngine;

    public class QRCodeEntry : ModelingViewInTime<QRCodeEntryViewModel>
    {
        public FlagView            buttonView;
        [AllowNone] public QRCodeScanWindow m_BarcodeScanPrefab;
        Action<string>             onScan;
        IEnumerator                m_OpenBarcodeScanCor;
        protected override void UpdateModel(QRCodeEntryViewModel model, ref float timeTaken)
        {
            // The early return skips the button and callback update, so the window opened here
            // gets the callback kept from an earlier model, or null.
            if (model.openScannerDirectly) {
                OpenScanner();
                return;
            }
            buttonView.Show(model.canScan)
                .SetSingleListener(OnClickBarcodeScan);

            if (model.onScan != null) {
                onScan = model.onScan;
            }
        }

        public void OnClickBarcodeScan()
        {
            App.Topics.Publish(App.database.BuildActionClickTopic(Components.Topic.ActionTopic.ClickId.ClickScanner));
            OpenScanner();

            // 取消扫二维码引导
            var tipInfo = new Components.HighlightEffect.Scripts.FeatureTip.Model()
            {
                ID = "Scanner", 
                IsShow = false,
            };
            App.viewModelPubsub.Publish(tipInfo);
            GA.Report(GADesigns.Scanner_OnClick);

        }

        void OpenScanner()
        {
            var scanWindow = Instantiate(m_BarcodeScanPrefab);
            scanWindow.onScan = onScan;
            scanWindow.transform.SetParent(null);
        }

    }

    public class QRCodeEntryViewModel
    {
        public bool        canScan;
        public Action<string> onScan;

        public bool openScannerDirectly;
        public QRCodeEntryViewModel(bool canScan, Action<string> onScan)
        {
            this.canScan = canScan;
            this.onScan  = onScan;
        }

        public QRCodeEntryViewModel(bool openScannerDirectly = false)
        {
            this.openScannerDirectly = openScannerDirectly;
        }
    }
}
