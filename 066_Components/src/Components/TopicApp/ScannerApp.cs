/*
 * Publishes the QR code entry view model and handles scan results. Scene updates record whether
 * the user is in the Home scene and republish the model. User item refreshes republish it, but
 * require that the user is also viewing their own data. OnScan is handed to each view model as its
 * callback. It parses the scanned text, reports it, then either opens the hyperlink inside the app
 * or falls back to a browser.
 */
using System;
using Components.Share;
using Components.Topic;
using Components.TopicModel;
using GameBase;
using GameBase.Http;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Components.DataCenter;
using Components.QRCodeScan;
using Zalnotia;

namespace Components.TopicApp
{
    using System.Collections.Generic;
    using Components.Browser;
    using Components.ServerEvent;
    using Keyword = Components.ServerEvent.Keyword;
    using Nornerio.CoreData.Pattern.Extends;

    public class ScannerApp : ATopicApp
    {
        /// <summary>
        /// Set only by OnSceneChanged, so before the first scene update Received treats the user as
        /// not at home.
        /// </summary>
        private bool _inHome;

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<UserSceneUpdatedTopic>(OnSceneChanged);
            yield return topics.Subscribe<RefreshUserItemTopic>(Received);
        }

        private void Received(RefreshUserItemTopic obj)
        {
            // Here the entry is enabled only when the user is viewing themselves and is in Home.
            PublishViewModel(new QRCodeEntryViewModel(App.database.IsShowingSelf && _inHome, OnScan));
        }

        private void OnSceneChanged(UserSceneUpdatedTopic topic)
        {
            _inHome = topic.NewScene.SceneType == SceneType.Home;
            // Here the entry depends only on the Home scene, not on IsShowingSelf.
            PublishViewModel(new QRCodeEntryViewModel(_inHome, OnScan));
        }

        private void OnScan(string scanInfo)
        {
            var info = ShareController.ParseHyperlinkFromQRCode(scanInfo);
            if (info != null)
            {
                IHyperlink hyperlink = info.Hyperlink;
                // canOpen needs both a parsed hyperlink and an opener hub that supports it.
                var canOpen = hyperlink != null && App.openerHub.IsSupport(hyperlink);
                var username = Database.CurrentUsername;
                ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(
                    new Tuple<Edn, Edn>(Keyword.Type, Keyword.Action.ScanLinkQRCode),
                    new Tuple<Edn, Edn>(Edn.Kw("user", "name"), username.ToEString()),
                    new Tuple<Edn, Edn>(Edn.Kw("sharer", "name"), info.Sharer.ToEString()),
                    new Tuple<Edn, Edn>(Edn.Kw(null, "url"), info.Url.ToEString()),
                    new Tuple<Edn, Edn>(Edn.Kw("link", "type"), info.LinkType.ToEString()),
                    new Tuple<Edn, Edn>(Edn.Kw("client", "can-open"), Edn.NewEBool(canOpen))
                ));
                GA.Report(GADesigns.Scanner_Scan, info.LinkType, true.ToString());

                // An in-app open returns early and skips the browser fallback below.
                if (canOpen)
                {
                    App.openerHub.OpenAsync(hyperlink);
                    return;
                }
            }
            else
            {
                GA.Report(GADesigns.Scanner_Scan, "Null");
            }

            // The browser fallback covers unparsed text and links the app can't open, except links
            // of type "report". For example, unparseable text gives a null info, so the comparison
            // is null != "report", and the raw text opens in the browser.
            if (info?.LinkType != "report")
            {
                BrowserHelper.OpenURL(scanInfo, "", "返回游戏", null);
            }
        }
    }
}
