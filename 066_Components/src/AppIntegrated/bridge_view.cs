/*
 * Routes UI requests from the Clojure side to native views. The keyword name under bridge-view-id
 * picks the branch, and the rest of the same map supplies that branch's arguments. Message and
 * confirmation boxes, the network status view, and the simple-id and raw view models are built
 * here from single keys, while most game views receive the whole map through UIBridge.GameUI.
 * Click handlers and fallbacks call back out through HyperlinkContext.OpenHyperlinks with
 * hyperlink data taken from the map. RawViewModel wraps the map unchanged for view-model
 * subscribers.
 */
using System;
using Cheers;
using Components;
using Components.GameEntrance;
using Components.GameRecord;
using Nornerio.ClojureTool;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using PokerGames.GuanDan.Scripts;
using clojure.lang;
using UnityEngine.UI;
using Common;
using Common.GameModel.View;

namespace AppIntegrated
{
    public static class BridgeViewContext
    {
        /// <summary>
        /// Map keys read by ShowBridgeView, created once and shared by every call.
        /// </summary>
        private static Keyword KeyBridgeViewId = Clj.Keyword("bridge-view-id");
        private static Keyword KeyMessage = Clj.Keyword("message");
        private static Keyword KeyOnYes = Clj.Keyword("yes-on-click");
        private static Keyword KeyYesText = Clj.Keyword("yes-text");
        private static Keyword KeyOnNo = Clj.Keyword("no-on-click");
        private static Keyword KeyNoText = Clj.Keyword("no-text");

        /// <summary>
        /// Expression-bodied, so each use reads HyperlinkContext.OpenHyperlinks again as a
        /// delegate.
        /// </summary>
        private static Action<object> OpenHyperlinks => HyperlinkContext.OpenHyperlinks;

        public static void ShowBridgeView(object data)
        {
            // A missing id leaves bridgeViewId null, which falls to the default arm, so the call
            // does nothing; any unknown id is handled the same way.
            var bridgeViewId = ClojureObjectConverter.Get(data, KeyBridgeViewId)
                ?.CastKeyword()
                ?.Name;
            switch (bridgeViewId)
            {
                case "message-box":
                    // The message may be null when the key is absent, and it is passed on as it
                    // is.
                    var message = ClojureObjectConverter.Get(data, KeyMessage)
                        ?.CastString();
                    MessageBox.ShowMessage(message);
                    break;
                // Plain confirm-box has no arm of its own in the switch below, so it gets the
                // Yes-only layout through the discard case.
                case "confirm-box":
                case "confirm-box-yes":
                case "confirm-box-yes-close":
                case "confirm-box-yes-no":
                case "confirm-box-yes-no-close":
                    var buttonsType = bridgeViewId switch
                    {
                        "confirm-box-yes" => ConfirmationBoxButtons.Yes,
                        "confirm-box-yes-close" => ConfirmationBoxButtons.YesClose,
                        "confirm-box-yes-no" => ConfirmationBoxButtons.YesNo,
                        "confirm-box-yes-no-close" => ConfirmationBoxButtons.YesNoClose,
                        _ => ConfirmationBoxButtons.Yes
                    };
                    var confirmationBoxMessage = ClojureObjectConverter.Get(data, KeyMessage)
                        ?.CastString();
                    // The yes or no hyperlinks are looked up in the captured map only when a
                    // button is clicked, and the second argument is ignored. For example, clicking
                    // no on confirm-box-yes-no opens whatever sits under no-on-click.
                    UnityAction<bool, object> onClickEvent = (isYes, o) =>
                    {
                        OpenHyperlinks(ClojureObjectConverter.Get(data, isYes ? KeyOnYes : KeyOnNo));
                    };
                    // Button labels are optional; null is passed through when a key is absent.
                    var yesText = ClojureObjectConverter.Get(data, KeyYesText)
                        ?.CastString();
                    var noText = ClojureObjectConverter.Get(data, KeyNoText)
                        ?.CastString();
                    ConfirmationBox.ShowMessage(confirmationBoxMessage, onClickEvent, buttonsType, yesText, noText);
                    break;
                case "network-bad":
                    // Only the tip is null-guarded. Active and auto-hide are cast directly, with
                    // true and 0 passed to CastBool and CastLong.
                    App.viewModelPubsub.Publish(new NetworkStatusView.Model()
                    {
                        Show =
                            ClojureObjectConverter.Get(data, Clj.Keyword("active"))
                                .CastBool(true),
                        Tip = ClojureObjectConverter.Get(data, KeyMessage)
                            ?.CastString(),
                        AutoHideMs = ClojureObjectConverter.Get(data, Clj.Keyword("auto-hide"))
                            .CastLong(0)
                    });
                    break;
                // Game-specific views from here on receive the whole map and pick out their own
                // keys.
                case "game-intro":
                    UIBridge.GameUI.PushGameIntro(data);
                    break;
                case "big-two-game-result":
                    UIBridge.GameUI.PushCDDGameResult(data);
                    break;
                case "big-two-game-big-win":
                    UIBridge.GameUI.PushCDDBigWin(data);
                    break;
                case "game-balance":
                    UIBridge.GameUI.PushBalance(data);
                    break;
                case "game-3d-text-result":
                    UIBridge.GameUI.Push3DTextResult(data);
                    break;
                case "raw-view-model":
                    // Subscribers receive the map itself, with no conversion.
                    App.viewModelPubsub.Publish(new RawViewModel(data));
                    break;
                case "recharge-guide":
                    // The field value is handed over raw. When ShowRecharge returns true nothing
                    // else happens; when it returns false, the hyperlinks under on-invalid-guide
                    // are opened instead.
                    if (GameEntranceCtrler.ShowRecharge(ClojureObjectConverter.Get(data, Clj.Keyword("field"))))
                    {
                        break;
                    }

                    OpenHyperlinks(ClojureObjectConverter.Get(data, Clj.Keyword("on-invalid-guide")));
                    break;
                case "game-money-change":
                    UIBridge.GameUI.PushGameMoneyChange(data);
                    break;
                case "game-tax":
                    UIBridge.GameUI.PushGameTax(data);
                    break;
                case "home-entrance":
                    // Ignores the map and only refreshes the home entrance bar.
                    Components.common.EntranceBarView.Refresh();
                    break;
                case "replay-player-view":
                    // The replay view builds its own model from the map before it is published.
                    App.viewModelPubsub.Publish(GameRecordPlayerView.BuildModel(data));
                    break;
                case "declare-level-view":
                    UIBridge.GameUI.PushDeclareLevel(data);
                    break;
                case "hint-cards-count-view":
                    UIBridge.GameUI.PushHintHandCount(data);
                    break;
                case "game-bubble":
                    UIBridge.GameUI.PushGameBubble(data);
                    break;
                case "hint-player-order-view":
                    UIBridge.GameUI.PushFinishOrder(data);
                    break;
                case "game-info-with-direction-view":
                    UIBridge.GameUI.PushGameInfoWithDirection(data);
                    break;
                case "countdown-view":
                    UIBridge.GameUI.PushCountdown(data);
                    break;
                case "managed-view":
                    UIBridge.GameUI.PushManaged(data);
                    break;
                case "player-status-view":
                    UIBridge.GameUI.PushPlayerStatus(data);
                    break;
                case "avatar-closeup":
                    UIBridge.GameUI.PushAvatarCloseup(data);
                    break;
                case "trash-talk":
                    UIBridge.GameUI.PushRoomTrashTalk(data);
                    break;
                case "asked-score-view":
                    UIBridge.GameUI.PushAskedScore(data);
                    break;
                case "ask-score-view":
                    UIBridge.GameUI.PushAskScoreResult(data);
                    break;
                case "dealer-flag":
                    UIBridge.GameUI.PushDealerFlag(data);
                    break;
                case "trump-act-view":
                    UIBridge.GameUI.PushChooseHost(data);
                    break;
                case "trump-view":
                    UIBridge.GameUI.PushShowHost(data);
                    break;
                case "give-up-act-view":
                    UIBridge.GameUI.PushGiveUpAct(data);
                    break;
                case "give-up-view":
                    UIBridge.GameUI.PushGiveUp(data);
                    break;
                case "turn-winner-view":
                    UIBridge.GameUI.PushTurnWinner(data);
                    break;
                case "get-score-view":
                    UIBridge.GameUI.PushGetScore(data);
                    break;
                case "throw-failed-view":
                    UIBridge.GameUI.PushThrowFailed(data);
                    break;
                case "early-end-view":
                    UIBridge.GameUI.PushEarlyEnd(data);
                    break;
                case "game-stage-tips":
                    UIBridge.GameUI.PushGameStageTips(data);
                    break;
                case "host-count-info":
                    UIBridge.GameUI.PushHostCountInfo(data);
                    break;
                case "chong-guan-view":
                    UIBridge.GameUI.PushChongGuan(data);
                    break;
                case "base-pai-view":
                    UIBridge.GameUI.PushBasePai(data);
                    break;
                case "card-history-view":
                    UIBridge.GameUI.PushCardHistory(data);
                    break;
                case "fast-next-game":
                    UIBridge.GameUI.PushFastNextGame(data);
                    break;
                case "simple-id-view":
                    // The id string tells subscribers which view is meant, and the full map goes
                    // along so they can read their own keys.
                    App.viewModelPubsub.Publish(new SimpleIdViewModel
                    {
                        ViewId = ClojureObjectConverter.Get(data, Clj.Keyword("id"))
                            .CastString(),
                        Data = data
                    });
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Holds one map exactly as received; the property is read-only and set only in the
    /// constructor.
    /// </summary>
    public class RawViewModel
    {
        public object model { get; }

        public RawViewModel(object rawModel)
        {
            model = rawModel;
        }
    }
}
