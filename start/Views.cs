// The screens as blank placeholders (no art, no layout values): per scene, the views that its code looks up or
// publishes its models to, and the popup prefabs the code loads by name. A view is a GameObject with the view's
// component, whose serialized references to engine and app objects each get a new child holding a component of the
// field's type, filled the same way to the depth the views read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Start
{
    static class Views
    {
        // The EQW family's two room scenes (SREQW, EQW) hold the same views.
        static readonly string[] EqwRoom =
        {
            "SDH.View.AdvanceBalanceView", "PokerGames.SDH.Room.View.AngleIndexMapper", "SDH.View.AskScoreView",
            "SDH.View.AskedScoreView", "SDH.View.BasePaiView", "SDH.View.CardHistoryView",
            "Components.Card.CardSelector", "Components.PlayerInfo.ChairsView", "NCMJ.View.ChongGuanView",
            "SDH.View.ChooseHostView", "Components.ScriptAnimation.DynamicFlyAnim", "PDK.GameOverView",
            "Components.Share.GameResultView", "SDH.View.GameStageTipsView", "SDH.View.GiveUpView",
            "SDH.View.GotScoreView", "Components.GamePropsStore.Scripts.View.Halo.HalosOverTableHub",
            "Common.GameModel.View.HostCountView", "SDH.JiaoFenOverView", "SDH.JiaoZhuOverView",
            "Components.GamePropsStore.Scripts.View.OtherAriseFromHaloRewardEffectViewHub",
            "SDH.View.OutErrorView", "Components.PlayerInfo.PlayerInfosInitView", "NCGZ.View.PlayerInfosView",
            "NCGZ.View.RoundWinnerView", "SDH.View.ScoredCardPoolView", "SDH.View.ShowHostView",
            "Components.RoomStoredItems.TableSwitchView", "PHZ.WinBalance3D.WinBalanceView",
            "PokerGames.GuanDan.Scripts.SimpleIdView 出牌按钮", "PokerGames.GuanDan.Scripts.SimpleIdView 不要按钮",
            "Components.PerspectiveBalance.BalanceSecondView", "Common.CountdownView", "Common.DelegatePlayingView",
        };

        /// <summary>
        /// The view types each scene holds, registered with the scene's ViewsManager (autoRegister).
        /// </summary>
        static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
        {
            ["Home"] = new[]
            {
                "Components.Login.LoginView", "Components.PhoneNumber.PhoneNumberAndSmsVerifyCodeView", "Components.PhoneNumber.BindPhoneNumberView",
                "Components.PhoneNumber.UnbindPhoneView", "Components.BindThirdSetting.BindThirdView", "Components.Authentication.AuthenticationView",
                "Components.ResetPassword.ResetPasswordInputUserName", "Components.ResetPassword.ResetPasswordInputSMSVerifyCode",
                "Components.ResetPassword.ResetPasswordByRegisterPhoneView", "Components.ResetPassword.ResetPasswordInputMail",
                "Components.ResetPassword.ResetPasswordNewPassword",
                "Components.ResetPassword.ResetPasswordOpenMailTip", "Components.ResetPassword.ResetPasswordSuccByPhoneWindow",
                "Components.PrivacyPolicy.Script.PrivacyPolicyView", "Components.Update.ManualUpdateView",
                "Components.GameEntrance.GameEntranceListView", "Components.GameEntrance.GameRightRewardView", "Components.View.StartOrQueueView",
                "Home2.TopBar", "Home2.UserInfoShowHideView", "Home3D.SwitchUserButtonView", "Home3D.QuitAppButtonView", "Home3D.GameHelpButtonView",
                "Home3D.GameTitleVersionView", "Home3D.Home3DShowHideView", "Home3D.Home3DAvatarShowView", "Home3D.EntraneVisibilityDelegateView",
                "Home3D.ThemeAvatarTouchUIView", "Home3D.ThemeCamRotateView", "Home.GameRecordManageView", "Home.GameRecordWidget",
                "Home.ContactCustomerServiceView", "Components.Share.ShareSelectView",
            },
            // The global controllers' windows and bars (store, prop bag and use, letters, friends and chat, tasks and
            // server events, rank boards, settings, share, rewards), over every scene.
            ["GlobalDefault"] = new[]
            {
                "Components.RewardPreview.AudioPreviewView", "Components.Avatar.AvatarPickUpEntityView",
                "Components.Prop.View.BlindBoxView", "Components.Prop.View.BoxRewardView",
                "Components.Prop3D.Scripts.Calendar3DView", "Components.Prop.View.ChooseBoxView",
                "Components.Store.View.CoinToMoneyView", "Components.RankBoard.CommonRankEventView",
                "Components.RankBoard.CommonRankEventView Strong",
                "Components.common.CommonTipView", "Components.Prop3D.Scripts.DailySignInView",
                "Components.ServerEvent.View.DirectEventView", "Components.ServerEvent.View.DirectEventView3D",
                "Components.Audio.Gramophones.Scripts.EntityEnterView", "Components.common.EntranceBarView",
                "Components.GlobalScene.FriendChatEntryView",
                "Components.Friends.FriendDoorView", "Components.Friends.FriendNewMessageListView",
                "Components.Friends.FriendNewMessageMarkView", "Components.Friends.FriendNewMessageView",
                "Components.Audio.Gramophones.Scripts.FriendReturnView", "Components.Friends.FriendRoomView",
                "Components.Friends.FriendTitleView", "Components.UI.PlayerList.SelectPlayerModelingView",
                "Components.GameRecord.GameRecordPlayerView", "Components.Prop.View.HaloListView",
                "Components.InteractiveProp.Scripts.InteractiveAcceptAnimView",
                "Components.InteractiveProp.Scripts.InteractiveSelect3DView",
                "Components.InteractiveProp.Scripts.InteractiveSendView", "Components.Prop.View.LetterReceiveView",
                "Components.Prop.View.LetterSendView", "Components.RankBoard.Match3DBoardReturnView",
                "Components.RankBoard.Match3DBoardView", "Components.RankBoard.Match3DInfoRewardItemView",
                "Components.RankBoard.Match3DRankTopRankView", "Components.RTCService.MicrophoneView",
                "Components.Audio.Gramophones.Scripts.MusicReturnView",
                "Components.Audio.Gramophones.Scripts.MusicRingScroll3DView", "Components.UI.MyInfoView",
                "Components.Prop.View.NickNameInputView", "Common.Effects.Scripts.ParticleShowView",
                "Components.Prop.View.PhoneChargeView", "Components.GamePropsStore.Scripts.View.PropBagView",
                "Components.GamePropsStore.Scripts.View.PropLockView",
                "Components.Prop.View.PropPackageShortcutBarView", "Components.Prop.View.PropRecyclePanel",
                "Components.Prop.View.PropRewardListView", "Components.Prop.View.PropShortcutBarLockView",
                "Components.Prop.View.RedPacketPropShareView", "Components.RewardPreview.RewardPreviewView",
                "Components.Prop.View.RingItemRewardView", "Components.Friends.RingScrollView",
                "Components.RTCService.RtcRoomView", "Components.Share.ScreenShotLogoView",
                "Components.ScreenShot.ScreenshotImageCreatorView", "Components.Friends.SelectHubView",
                "Components.UI.Setting.SettingButtonView", "Components.UI.Setting.SettingPanelView",
                "Components.UI.Setting.SettingRedPointView", "Components.Share.ShareScreenShotBtnView",
                "Components.Share.ShareScreenShotView", "Components.Share.ShareWithQRCodeView",
                "Components.AddressBookManager.ShippingAddressBookView", "Components.Prop.View.ShortcutPropListView",
                "Components.GamePropsStore.Scripts.View.StoreHighlightView", "Components.Prop.View.PropPanel",
                "Components.Prop.View.PropPanel Package", "Components.Prop.View.PropRewardEffectView",
                "Components.ServerEvent.NewPropEventView",
                "Components.ActivatableStoredItem.StoredItemEnableEffect", "Components.ServerEvent.TaskEffectShowView",
                "Components.ServerEvent.TaskListEntranceView", "Components.ServerEvent.TaskListWindow",
                "Components.ServerEvent.TaskProgressEventView", "Components.TimeLimit.Script.TaskTipView",
                "Components.Prop.TextHyperlinkView", "Components.TimeLimit.Script.TimeLimitView",
                "Components.Prop.View.TreasureBoxReturnView", "Components.Prop.View.TreasureBoxView",
                "Components.ServerEvent.View.UnknownStrongDirectEventView", "Components.Friends.UserStatusChangedView",
                "Components.RechargeWuxingView", "Components.RechargeGemView", "Components.Prop.View.SeedShowcaseView",
                "Components.GamePropsStore.Scripts.View.LoadingView",
            },
            ["RoomTable"] = new[]
            {
                "Components.Table.Scripts.RoomTableView", "Components.Table.Scripts.GameSetView",
                "Components.Table.Scripts.TableLifterView", "Common.RoomInfo",
            },
            ["CreateAvatarScene"] = new[] { "Components.Avatar.AvatarChooseView", "Components.Effects.Outline.UrpOutlineBridge" },
            // The match-three game: its entry, its configs and the views its event hub finds in the scene.
            ["XiaoXiaoLe"] = new[]
            {
                "Game.MatchThreeAppInitView", "SingleGames.ZalnoRa.MatchThreeConfigs",
                "Components.MatchThreeHome.View.HomeView", "Components.Game.MatchThree.View.VisibleInGameView",
                "Components.Game.MatchThree.View.CountDownPhaseChangeAnimView",
                "Components.Game.MatchThree.View.AudioResPlayerView", "Components.Game.MatchThree.View.GameResultView",
                "Components.Game.MatchThree.View.LevelMapView", "Components.Game.MatchThree.View.BlockFocusView",
                "Components.Game.MatchThree.View.ReturnView", "Components.Game.MatchThree.View.CountDownView",
                "Components.Game.MatchThree.View.AudioResHomeView",
                "Components.Game.MatchThree.View.CountDownAnimationView",
                "Components.Game.MatchThree.View.RestartView", "Components.Game.MatchThree.View.ScoreView",
                "Components.Game.MatchThree.View.UserInput.BlockDragEventView", "SingleGames.ZalnoRa.MatchShareView",
            },
            // Every room: the table, seats and players, settlement and the return to Home.
            ["RoomScene"] = new[]
            {
                "Common.GameModel.Flag.View.PlayerStatusFlagView", "Common.GameModel.View.FinalGameScoreBoardView",
                "Common.GameModel.View.FinalGameScoreItemView", "Common.GameModel.View.FinalGameScoreReturnView",
                "Common.GameModel.View.FinalGameScoreView", "Common.GameModel.View.MoneyChangeView",
                "Common.GameModel.View.NewMoneyChangeView", "Common.GameModel.View.PlayerView",
                "Common.GameModel.View.PlayerViewHub", "Common.GameModel.View.ReturnView", "Common.TrashTalkManager",
                "Common.TrashTalkCanvas", "Components.Avatar.AvatarCloseup", "Components.Avatar.RandomAnimPlayer",
                "Components.Balance.BalanceSimple", "Components.Card.CardManager",
                "Components.Cinematics.GameIntroView", "Components.Game.View.NetworkWeakView",
                "Components.Game.View.NextGameView", "PokerGames.SDH.Room.View.SwitchByGameType.SwitchByGameTypeView",
            },
            // Each room variant's own views (prompts, hands, bidding, settlement), by the scene's folder.
            ["3DCDD;3DGD/RoomScene"] = new[]
            {
                "PokerGames.GD.CardReplaceView", "PokerGames.GD.LevelCardHandView", "PokerGames.GD.TaxView",
                "PokerGames.GD.ViewCompSwitch", "PokerGames.BT.Script.HandOfBigTwoEffectView",
                "Mahjong.Balance.MahjongBalanceView", "PokerGames.BT.Script.MetaGameTargetView",
                "PokerGames.BT.Script.OutCardsEffectView", "PokerGames.BT.Script.VSView",
                "PHZ.WinBalance3D.WinBalanceView", "PokerGames.GuanDan.Scripts.SimpleIdView 出牌按钮", "PokerGames.GuanDan.Scripts.SimpleIdView 不要按钮",
                "AppIntegrated.GameObjectBridge.BidActView", "SDH.View.ChooseHostView", "SDH.View.GiveUpView",
                "Components.PerspectiveBalance.BalanceSecondView", "Common.CountdownView", "Common.DelegatePlayingView",
            },
            ["3DSREQW/RoomScene"] = EqwRoom,
            ["3DEQW/RoomScene"] = EqwRoom,
            ["3DSDH;3DEDH/RoomScene"] = new[]
            {
                "SDH.View.AdvanceBalanceView", "PokerGames.SDH.Room.View.AngleIndexMapper", "SDH.View.AskScoreView",
                "SDH.View.AskedScoreView", "SDH.View.BasePaiView", "SDH.View.CardHistoryView",
                "Components.Card.CardSelector", "Components.PlayerInfo.ChairsView", "NCMJ.View.ChongGuanView",
                "SDH.View.ChooseHostView", "Components.ScriptAnimation.DynamicFlyAnim", "PDK.GameOverView",
                "Components.Share.GameResultView", "SDH.View.GameStageTipsView", "SDH.View.GiveUpView",
                "SDH.View.GotScoreView", "Components.GamePropsStore.Scripts.View.Halo.HalosOverTableHub",
                "Common.GameModel.View.HostCountView", "SDH.JiaoFenOverView", "SDH.JiaoZhuOverView",
                "Components.GamePropsStore.Scripts.View.OtherAriseFromHaloRewardEffectViewHub",
                "SDH.View.OutErrorView", "Components.PlayerInfo.PlayerInfosInitView", "NCGZ.View.PlayerInfosView",
                "NCGZ.View.RoundWinnerView", "SDH.View.ScoredCardPoolView", "SDH.View.ShowHostView",
                "Components.RoomStoredItems.TableSwitchView", "PHZ.WinBalance3D.WinBalanceView",
                "PokerGames.GuanDan.Scripts.SimpleIdView 出牌按钮", "PokerGames.GuanDan.Scripts.SimpleIdView 不要按钮",
                "Components.PerspectiveBalance.BalanceSecondView", "Common.CountdownView", "Common.DelegatePlayingView",
            },
            ["3DPDK;3DPDK15/RoomScene"] = new[]
            {
                "PDK.View.BalanceFirstView", "Components.Card.CardSelector", "Common.GameModel.DelayTimeView",
                "Components.PlayerInfo.GameBubbleViewHub", "Components.Card.Updater.LayoutChanger",
                "Mahjong.Balance.MahjongBalanceView", "MahjongGameOver", "PokerGames.BT.Script.MetaGameTargetView",
                "PDK.View.PDKPaiXings3DView", "Common.GameModel.View.ScoreChangeView",
                "Common.GameModel.View.TaxCostView", "Components.UI.VersusScreen.VersusInfo",
                "RoomCoord", "PDK.GameOverView", "Components.Balance.BalanceSecond", "Components.PerspectiveBalance.BalanceSecondView",
                "PDK.OutCardEffectView", "Common.DelegatePlayingView",
            },
            ["3DDDZ/RoomScene"] = new[]
            {
                "DDZ.Model.View.CardCountView", "Components.Card.CardSelector", "DDZ.View.DDZBalanceFirstView",
                "DDZ.View.DDZPaiXings3DView", "Components.PlayerInfo.GameBubbleViewHub", "PDK.GameOverView",
                "Components.Card.Updater.LayoutChanger", "Mahjong.Balance.MahjongBalanceView",
                "Components.UI.VersusScreen.VersusInfo", "Components.PerspectiveBalance.BalanceSecondView", "DDZ.Model.View.GameOverView",
                "PDK.OutCardEffectView", "DDZ.Model.View.ScoreView", "DDZ.View.DDZAudioSourceMgr", "Common.DelegatePlayingView",
            },
            ["3DSITUAN/RoomScene"] = new[]
            {
                "NCMJ.Balance.View.BalanceFirst", "Components.Balance.BalanceSecond",
                "Components.PerspectiveBalance.BalanceSecondView", "WELBENO.View.CardAreaSelector",
                "Common.GameModel.DelayTimeView", "Common.DelegateShowHideGroupView",
                "Components.UI.Money.FreezeSelfMoneyView", "Components.PlayerInfo.GameBubbleViewHub",
                "Common.GameModel.Chat.View.WELBENO.GameQASelectView", "Common.GameModel.Chat.View.WELBENO.GameQAView",
                "Common.GameModel.View.LastGameScoreView", "Components.Card.Updater.LayoutChanger",
                "WELBENO.View.LiangPaiMenu", "MahjongGameOver", "Common.GameModel.View.PlayerScoreView",
                "NCGZ.View.RoundWinnerView", "NCGZ.View.ScoreBoardView", "Common.GameModel.View.ScoreInTableView",
                "WELBENO.View.ShowHandCardView", "Common.GameModel.View.TaxCostView",
                "Common.GameModel.GameResult.View.TeamScoreResult3DView",
                "Common.GameModel.GameResult.View.TeamScoreResultView", "Common.DelegatePlayingView",
            },
            ["3DNCGZ/RoomScene"] = new[]
            {
                "NCMJ.Balance.View.BalanceFirst", "Components.Balance.BalanceSecond",
                "Components.PerspectiveBalance.BalanceSecondView", "Components.Card.CardSelector",
                "Components.PlayerInfo.GameBubbleViewHub", "NCGZ.View.PlayerGameDataViewHub",
                "NCGZ.View.PlayerInfosView", "Common.RoomToolBarView", "NCGZ.View.RoundWinnerView",
                "NCGZ.View.ScoreBoardView", "Common.DelegatePlayingView",
            },
            ["3DPHZ;3DHGW;3DBYZP/RoomScene"] = new[]
            {
                "PHZ.GameBalanceScene", "PHZ.WinBalance3D.PaiXings3DView", "PHZ.WinBalance3D.WinBalanceView",
                "PHZ.ZiPaiGameOverView", "Components.PerspectiveBalance.BalanceSecondView", "Components.Card.CardSelector",
                "PHZAudioSourceMgr",
            },
            ["3DCSMJ/RoomScene"] = new[]
            {
                "MahjongGames.Common.Balance.BalanceLightManagerView", "Common.GameModel.DelayTimeView",
                "CSMJ.Room.FreeLookSwitch", "Common.GyroResetView", "Common.GyroSwitchView", "CSMJ.Room.HaiDiView",
                "Mahjong.Balance.MahjongBalanceView", "CSMJ.Room.PiaoStatusView", "CSMJ.Room.PiaoView",
                "Common.GameModel.View.PortraitsView", "CSMJ.Room.QiShouHuUiView", "CSMJ.Room.QiShouHuView",
                "Mahjong.Model.View.TileBubblesView", "Mahjong.Model.View.TileSelector", "CSMJ.Room.ZhaNiaoView",
                "Components.Avatar.AvatarAnimPlayer", "Common.CountdownView", "Common.DelegatePlayingView",
                "Mahjong.Model.View.DiceView", "Mahjong.ListenCardView", "MahjongGameOver", "Mahjong.Mo1NiaoView",
                "NCGZ.View.PlayerInfosView", "Mahjong.TileHighlightView", "Components.UI.VersusScreen.VersusInfo",
                "Mahjong.WoWoNiaoView", "Mahjong.TileInputManager", "Mahjong.TileManager", "Mahjong.Model.View.TileManagerView",
                "Components.PerspectiveBalance.BalanceSecondView", "CSMJ.Room.CSMJAudioSourceManager",
            },
            ["3DNCMJ/RoomScene"] = new[]
            {
                "NCMJ.Balance.View.BalanceFirst", "MahjongGames.Common.Balance.BalanceLightManagerView",
                "NCMJ.Model.View.ChaoZhuangView", "NCMJ.View.ChongGuanView", "Common.GameModel.DelayTimeView",
                "Mahjong.Model.View.DiceView", "Mahjong.Balance.MahjongBalanceView", "Mahjong.Model.View.TileSelector",
                "Components.Avatar.AvatarAnimPlayer", "Common.CountdownView", "Common.DelegatePlayingView",
                "Common.GyroResetView", "Mahjong.ListenCardView", "MahjongGameOver", "Mahjong.Mo1NiaoView",
                "NCGZ.View.PlayerInfosView", "Common.GameModel.View.PortraitsView",
                "Mahjong.Model.View.TileBubblesView", "Mahjong.TileHighlightView",
                "Components.UI.VersusScreen.VersusInfo", "Mahjong.WoWoNiaoView", "Mahjong.TileInputManager",
                "Mahjong.TileManager", "Mahjong.Model.View.TileManagerView", "NCMJ.Audio.NCMJAudioSourceManager",
            },
            ["3DZZMJ/RoomScene"] = new[]
            {
                "NCMJ.Balance.View.BalanceFirst", "MahjongGames.Common.Balance.BalanceLightManagerView",
                "Common.GameModel.DelayTimeView", "Components.Game.View.GameLogoView", "Mahjong.ListenCardView",
                "Mahjong.Mo1NiaoView", "Mahjong.Model.View.TileBubblesView", "Mahjong.TileHighlightView",
                "Mahjong.WoWoNiaoView", "Components.Avatar.AvatarAnimPlayer", "Common.CountdownView",
                "Common.DelegatePlayingView", "Mahjong.Model.View.DiceView", "Common.GyroResetView",
                "Mahjong.Balance.MahjongBalanceView", "MahjongGameOver", "NCGZ.View.PlayerInfosView",
                "Common.GameModel.View.PortraitsView", "Mahjong.Model.View.TileSelector",
                "Components.UI.VersusScreen.VersusInfo", "Mahjong.TileInputManager", "Mahjong.TileManager",
                "Mahjong.Model.View.TileManagerView", "ZZMJ.ZZMJAudioSourceManager",
            },
            ["3DHZZZMJ/RoomScene"] = new[]
            {
                "NCMJ.Balance.View.BalanceFirst", "MahjongGames.Common.Balance.BalanceLightManagerView",
                "Common.GameModel.DelayTimeView", "Components.Game.View.GameLogoView", "Mahjong.ListenCardView",
                "Mahjong.Mo1NiaoView", "Mahjong.Model.View.TileBubblesView", "Mahjong.TileHighlightView",
                "Mahjong.WoWoNiaoView", "Components.Avatar.AvatarAnimPlayer", "Common.CountdownView",
                "Common.DelegatePlayingView", "Mahjong.Model.View.DiceView", "Common.GyroResetView",
                "Mahjong.Balance.MahjongBalanceView", "MahjongGameOver", "NCGZ.View.PlayerInfosView",
                "Common.GameModel.View.PortraitsView", "Mahjong.Model.View.TileSelector",
                "Components.UI.VersusScreen.VersusInfo", "Mahjong.TileInputManager", "Mahjong.TileManager",
                "Mahjong.Model.View.TileManagerView", "ZZMJ.ZZMJAudioSourceManager",
            },
        };

        /// <summary>
        /// The views on screen from the scene's start, which the code never activates (the box views inside the treasure box's
        /// roots, which it opens); every other view is a window that starts closed (its object inactive) and opens itself on its
        /// model (the task list at its in-animation's start), or a view no model of its own reaches (a box's reward, a ring item).
        /// </summary>
        static readonly HashSet<string> Shown = new HashSet<string>
        {
            "RoomCoord", "Mahjong.TileInputManager", "Mahjong.TileManager", "Mahjong.Model.View.TileManagerView", "CSMJ.Room.CSMJAudioSourceManager",
            "NCMJ.Audio.NCMJAudioSourceManager", "ZZMJ.ZZMJAudioSourceManager", "PHZAudioSourceMgr",
            "Home2.TopBar", "Home3D.SwitchUserButtonView", "Home3D.QuitAppButtonView", "Home3D.Home3DShowHideView",
            "Home3D.Home3DAvatarShowView", "Home3D.EntraneVisibilityDelegateView", "Home3D.ThemeCamRotateView", "Home.ContactCustomerServiceView",
            "Components.Avatar.AvatarPickUpEntityView", "Components.Prop.View.BlindBoxView",
            "Components.Prop.View.ChooseBoxView",
            "Components.Store.View.CoinToMoneyView", "Components.ServerEvent.View.DirectEventView3D",
            "Components.Audio.Gramophones.Scripts.FriendReturnView", "Components.Friends.FriendTitleView",
            "Components.Prop.View.HaloListView", "Components.InteractiveProp.Scripts.InteractiveAcceptAnimView",
            "Components.InteractiveProp.Scripts.InteractiveSelect3DView",
            "Components.InteractiveProp.Scripts.InteractiveSendView", "Components.RankBoard.Match3DBoardReturnView",
            "Components.RankBoard.Match3DInfoRewardItemView", "Components.RankBoard.Match3DRankTopRankView",
            "Components.Audio.Gramophones.Scripts.MusicReturnView", "Components.UI.MyInfoView",
            "Components.GamePropsStore.Scripts.View.PropBagView", "Components.Prop.View.PropShortcutBarLockView",
            "Components.Share.ScreenShotLogoView",
            "Components.ScreenShot.ScreenshotImageCreatorView", "Components.UI.Setting.SettingButtonView",
            "Components.UI.Setting.SettingRedPointView", "Components.Prop.View.ShortcutPropListView",
            "Components.GamePropsStore.Scripts.View.StoreHighlightView",
            "Components.ActivatableStoredItem.StoredItemEnableEffect", "Components.ServerEvent.TaskListEntranceView",
            "Components.Effects.Outline.UrpOutlineBridge", "Components.Prop.TextHyperlinkView", "Components.Prop.View.TreasureBoxReturnView",
            "Components.Friends.UserStatusChangedView",
            "Components.RechargeWuxingView", "Components.RechargeGemView", "Components.Prop.View.SeedShowcaseView",
            "Components.GamePropsStore.Scripts.View.LoadingView", "AppIntegrated.GameObjectBridge.BidActView",
                    "CSMJ.Room.FreeLookSwitch", "CSMJ.Room.HaiDiView", "CSMJ.Room.PiaoStatusView", "CSMJ.Room.PiaoView",
            "CSMJ.Room.QiShouHuUiView", "CSMJ.Room.QiShouHuView", "CSMJ.Room.ZhaNiaoView", "Common.CountdownView",
            "Common.DelegatePlayingView", "Common.DelegateShowHideGroupView",
            "Common.GameModel.Chat.View.WELBENO.GameQASelectView", "Common.GameModel.Chat.View.WELBENO.GameQAView",
            "Common.GameModel.DelayTimeView", "Common.GameModel.Flag.View.PlayerStatusFlagView",
            "Common.GameModel.GameResult.View.TeamScoreResultView", "Common.GameModel.View.FinalGameScoreBoardView",
            "Common.GameModel.View.FinalGameScoreItemView", "Common.GameModel.View.FinalGameScoreReturnView",
            "Common.GameModel.View.HostCountView", "Common.GameModel.View.LastGameScoreView",
            "Common.GameModel.View.MoneyChangeView", "Common.GameModel.View.NewMoneyChangeView",
            "Common.GameModel.View.PlayerScoreView", "Common.GameModel.View.PlayerView",
            "Common.GameModel.View.PlayerViewHub", "Common.GameModel.View.ReturnView",
            "Common.GameModel.View.ScoreChangeView", "Common.GameModel.View.ScoreInTableView",
            "Common.GameModel.View.TaxCostView", "Common.GyroResetView", "Common.GyroSwitchView", "Common.RoomInfo",
            "Common.RoomToolBarView", "Common.TrashTalkManager", "Common.TrashTalkCanvas", "Components.Avatar.AvatarAnimPlayer",
            "Components.Avatar.AvatarChooseView", "Components.Avatar.AvatarCloseup",
            "Components.Avatar.RandomAnimPlayer", "Components.Card.CardManager", "Components.Card.CardSelector",
            "Components.Card.Updater.LayoutChanger", "Components.Cinematics.GameIntroView",
            "Components.Game.MatchThree.View.AudioResHomeView", "Components.Game.MatchThree.View.AudioResPlayerView",
            "Components.Game.MatchThree.View.CountDownAnimationView",
            "Components.Game.MatchThree.View.CountDownPhaseChangeAnimView",
            "Components.Game.MatchThree.View.RestartView", "Components.Game.MatchThree.View.ReturnView",
            "Components.Game.MatchThree.View.ScoreView",
            "Components.Game.MatchThree.View.UserInput.BlockDragEventView", "Components.Game.View.GameLogoView",
            "Components.Game.View.NetworkWeakView", "Components.GamePropsStore.Scripts.View.Halo.HalosOverTableHub",
            "Components.GamePropsStore.Scripts.View.OtherAriseFromHaloRewardEffectViewHub",
            "Components.PlayerInfo.ChairsView", "Components.PlayerInfo.GameBubbleViewHub",
            "Components.PlayerInfo.PlayerInfosInitView", "Components.RoomStoredItems.TableSwitchView",
            "Components.ScriptAnimation.DynamicFlyAnim", "Components.Table.Scripts.TableLifterView",
            "Components.UI.Money.FreezeSelfMoneyView", "DDZ.Model.View.CardCountView", "DDZ.View.DDZPaiXings3DView",
            "Game.MatchThreeAppInitView", "Mahjong.Balance.MahjongBalanceView", "Mahjong.Mo1NiaoView",
            "Mahjong.Model.View.DiceView", "Mahjong.Model.View.TileBubblesView", "Mahjong.Model.View.TileSelector",
            "Mahjong.TileHighlightView", "Mahjong.WoWoNiaoView", "MahjongGameOver",
            "MahjongGames.Common.Balance.BalanceLightManagerView", "NCGZ.View.PlayerGameDataViewHub",
            "NCGZ.View.RoundWinnerView", "NCMJ.Model.View.ChaoZhuangView", "NCMJ.View.ChongGuanView",
            "PDK.View.PDKPaiXings3DView", "PokerGames.BT.Script.HandOfBigTwoEffectView",
            "PokerGames.BT.Script.OutCardsEffectView", "PokerGames.GD.CardReplaceView",
            "PokerGames.GD.LevelCardHandView", "PokerGames.GD.ViewCompSwitch",
            "PokerGames.SDH.Room.View.AngleIndexMapper",
            "PokerGames.SDH.Room.View.SwitchByGameType.SwitchByGameTypeView", "SDH.JiaoFenOverView",
            "SDH.JiaoZhuOverView", "SDH.View.AdvanceBalanceView", "SDH.View.AskScoreView", "SDH.View.AskedScoreView",
            "SDH.View.BasePaiView", "SDH.View.ChooseHostView", "SDH.View.GameStageTipsView", "SDH.View.GiveUpView",
            "SDH.View.GotScoreView", "SDH.View.OutErrorView", "SDH.View.ScoredCardPoolView", "SDH.View.ShowHostView",
            "SingleGames.ZalnoRa.MatchShareView", "SingleGames.ZalnoRa.MatchThreeConfigs",
            "WELBENO.View.CardAreaSelector", "WELBENO.View.LiangPaiMenu", "WELBENO.View.ShowHandCardView",
            "Components.ServerEvent.NewPropEventView", "PDK.OutCardEffectView", "DDZ.Model.View.ScoreView", "DDZ.View.DDZAudioSourceMgr",
        };

        /// <summary>
        /// The popup prefabs of the GlobalPopup config, by the name the code asks for, and the component each holds.
        /// </summary>
        static readonly (string name, string type)[] Popups =
        {
            ("MessageBoxMobile", "Components.MessageBox"), ("MessageBoxMobileWithTitle", "Components.MessageBox"),
            ("ConfirmationBoxMobile", "Components.ConfirmationBox"), ("Waiting", "Components.Waiting"),
            ("CancellableWaiting", "Components.CancellableWaiting"), ("QueueSpriteMobile", "Components.Queue.QueueSprite"),
            ("Toast", "Toast"), ("ReconnectView", "ReconnectView"), ("NewRegisterScenes", "Components.Register.NewRegisterScenes"),
            ("RealNameVerifyView", "Components.RealNameVerify.RealNameVerifyView"), ("ProgressBox", "Components.UI.ProgressBox"),
            ("HoverTipView", "Components.UI.FlagView"), ("InnerBrowser", "Components.Browser.InnerBrowser"),
            ("StorePopup", "Components.StorePopup"), ("CutScene", "Common.CutScene"),
        };

        /// <summary>
        /// Fields that hold the component's own object rather than a child: the flag's shown object and button, a
        /// selectable's target graphic, a plain object's root, the register popup's RegisterComm (createRegister sets
        /// its URLs on the popup's own) and its result box (the object that holds the box's parts), the phone reset's phone
        /// and code form (which closes the view on its next or close).
        /// </summary>
        static readonly HashSet<string> Own = new HashSet<string>
        {
            "Components.UI.FlagView.goActive", "Components.UI.FlagView.btn", "UnityEngine.UI.Selectable.m_TargetGraphic",
            "Components.Login.LoginView+AgreementView.Root", "Components.Register.NewRegisterScenes.RegWWW",
            "Components.Register.TRegisterNotification.NotificationBox", "Components.ResetPassword.ResetPasswordByRegisterPhoneView.phoneAndSmsView",
        };

        /// <summary>
        /// Fields left empty: the match-three score popups (animated art; the code shows none when it has none), a toggle's
        /// group (a group of its own would keep it on whatever the code sets), the trump choice's pop-in effect (without it the window shows and
        /// hides itself), a player panel's avatar manager (the room's one, which the code hands it; a panel shows no avatar without).
        /// </summary>
        static readonly HashSet<string> Empty = new HashSet<string> { "Components.Game.MatchThree.View.LevelMapView.AnimNumberPrefabs", "UnityEngine.UI.Toggle.m_Group", "SDH.View.ChooseHostView._effects",
            "Components.UI.PlayerPanelView.avatarMgr" };

        /// <summary>
        /// Fields whose object sits one level deeper, because the code shows or hides its parent (the login's page, a record
        /// row's and the records title's player name, a row's praise count).
        /// </summary>
        static readonly HashSet<string> Deeper = new HashSet<string> { "Components.Login.LoginView.browser",
            "Home.GameRecordItemView.m_PlayerNameText", "Home.GameRecordItemView.m_PraiseCountText", "Home.RecordTitleView.m_PlayerNameText" };

        /// <summary>
        /// Item prefabs that sit among their copies, because the code hides the template itself and copies it under its own
        /// parent: the task list's rows, a server event notice's buttons, a balance row's items; and the mahjong tile, whose size
        /// the code measures from its active renderer.
        /// </summary>
        static readonly HashSet<string> InPlace = new HashSet<string>
            { "Components.ServerEvent.TaskListWindow._TaskrogressViewPrefab", "Components.ServerEvent.View.DirectEventView.prefabButton", "Mahjong.TileManager.TilePrefab",
              "Components.PerspectiveBalance.BalanceItemViewManager.balanceItemPrefab" };

        /// <summary>
        /// Fields whose object starts closed, because the code opens it on its model (the replay's debug panel on its switch, the
        /// records' delete question) while the view itself stays up (the quick chat's panel on its button, the halo list's info
        /// on a cell, a new prop's buttons, the match board's return, the hyperlink's texts, the card selectors' play and pass
        /// buttons on the user's turn).
        /// </summary>
        static readonly HashSet<string> Closed = new HashSet<string> { "Components.Prop.View.SeedShowcaseView._showcaseView", "Components.GameRecord.GameRecordPlayerView.debugView", "Common.TrashTalkCanvas.root",
            "Components.Prop.View.HaloListView.info", "Components.ServerEvent.NewPropEventView.vUse", "Components.ServerEvent.NewPropEventView.vUseDirectly",
            "Components.ServerEvent.NewPropEventView.vClose", "Components.RankBoard.Match3DBoardReturnView.vClose", "Components.Prop.TextHyperlinkView.vText",
            "Components.Prop.TextHyperlinkView.vDescriptionText", "Components.Prop.TextHyperlinkView.vSuffix", "Home.GameRecordManageView.m_DeleteAskDlgObj",
            "Components.Card.CardSelector.btnConfirm", "Components.Card.CardSelector.btnPass", "WELBENO.View.CardActionButtonGroup.BtnConfirm",
            "WELBENO.View.CardActionButtonGroup.BtnCancel" };

        /// <summary>
        /// Plain values a field's object (or a view) is given, because the code reads them: the friend door's entry (a view of
        /// its own, on the friend home's camera), the store's rows (its columns and the band of rows on screen), tabs (how many a
        /// panel shows) and seeds (an icon for each price type), the records' sort buttons (an icon for each state and two colours),
        /// the ring of friends (which takes the friend list's models only), the chat's friend selection (the single-selection
        /// list), the friend's home (on the friend home's cameras, which
        /// keep the ring open), the prop panels' modes (the store's seed detail, which ignores a model of another mode, and the
        /// bag's), the bag's list and its use effect (the bag's mode), the task list's window heights (one, for any count of rows)
        /// and its rows' title looks (one blank material, for any nesting), the card faces' grids (one blank cell for every point
        /// and suit), the game logos' atlas.
        /// </summary>
        static readonly Dictionary<string, (string field, object value)[]> Values = new Dictionary<string, (string, object)[]>
        {
            ["Components.Prop.View.PropPanel"] = new (string, object)[] { ("supportPropEffectMode", Components.Prop.PropEffectMode.StoreEmbedded) },
            ["Components.Prop.View.PropPanel Package"] = new (string, object)[] { ("supportPropEffectMode", Components.Prop.PropEffectMode.Package) },
            ["Components.Prop.View.ShortcutPropListView"] = new (string, object)[] { ("supportMode", Components.Prop.PropEffectMode.Package) },
            ["Components.Prop.View.PropRewardEffectView"] = new (string, object)[] { ("showEffectMode", Components.Prop.PropEffectMode.Package) },
            // The rank events of effect levels 10-99 (the records board's) show on the strong event view.
            ["Components.RankBoard.CommonRankEventView Strong"] = new (string, object)[] { ("effectType", Components.RankBoard.RankEventEffectType.Strong) },
            ["Components.ServerEvent.TaskListWindow"] = new (string, object)[] { ("_windowHeights", new float[1]) },
            ["Components.GameEntrance.GameEntranceListView"] = new (string, object)[] { ("atlasGameLogo", new UnityEngine.U2D.SpriteAtlas()) },
            ["Components.Card.NewPokerMeshHelper.pointTex"] = new (string, object)[] { ("rowCount", 1), ("colCount", 1), ("indexMap", new int[(int)ChinesePokerAI.TUCardNo.ucSize]) },
            ["Components.Card.NewPokerMeshHelper.suitTex"] = new (string, object)[] { ("rowCount", 1), ("colCount", 1), ("indexMap", new int[(int)ChinesePokerAI.TCardColor.ccSize]) },
            ["Components.ServerEvent.TaskListWindow._TaskrogressViewPrefab"] = new (string, object)[]
                { ("taskNestedLevelConfig", ScriptableObject.CreateInstance<Components.ServerEvent.TaskNestedLevelConfig>().Also(c => c.taskNameBGMaterials.Add(new Material((Shader)null)))) },
            ["Components.Friends.FriendDoorView.entityEnterView"] = new (string, object)[]
                { ("entityName", Components.Audio.Gramophones.Scripts.EntityEnterView.EntityName.FriendDoor), ("autoRegister", true),
                  ("camType", Components.Cam.CameraPresetType.FriendHome) },
            ["Components.Prop.View.ShowcaseView.showcaseScrollRectMask"] = new (string, object)[] { ("columnItemCount", 4), ("topDelta", -0.5f), ("bottomDelta", 3f) },
            ["Components.Prop.View.ShowcaseView.mainTabGroupView"] = new (string, object)[] { ("tabGroupCount", 4) },
            ["Components.Prop.View.ShowcaseView.subTabGroupView"] = new (string, object)[] { ("tabGroupCount", 4) },
            ["Components.Prop.View.ShowcaseView.showcaseView"] = new (string, object)[] { ("priceTypeIconConfigs", new Sprite[4]) },
            ["Components.Friends.RingScrollView"] = new (string, object)[] { ("type", Components.Friends.RingScrollView.Type.FriendList) },
            ["Components.UI.PlayerList.SelectPlayerModelingView"] = new (string, object)[] { ("listLayoutType", Components.UI.PlayerList.PlayerListLayoutType.SingleSelection) },
            ["Components.Friends.FriendRoomView"] = new (string, object)[]
                { ("camType", Components.Cam.CameraPresetType.FriendHome), ("camCloseType", Components.Cam.CameraPresetType.FriendHomeClose) },
            // The card table's play and pass buttons, simple-id views the card UI addresses by their ids.
            ["PokerGames.GuanDan.Scripts.SimpleIdView 出牌按钮"] = new (string, object)[] { ("viewId", "出牌按钮") },
            ["PokerGames.GuanDan.Scripts.SimpleIdView 不要按钮"] = new (string, object)[] { ("viewId", "不要按钮") },
            // The EQW bid choice, a game-object view the card UI addresses by its tag's id, and its buttons' looks (plain, then by rank).
            ["AppIntegrated.GameObjectBridge.BidActView.GameObjectIdTag"] = new (string, object)[] { ("id", ":game-object-view/bid-act-view") },
            ["AppIntegrated.GameObjectBridge.BidActView"] = new (string, object)[] { ("itemCfgs", new[] { new AppIntegrated.GameObjectBridge.BidActView.ItemConfig(), new AppIntegrated.GameObjectBridge.BidActView.ItemConfig() }) },
            ["Home.GameRecordManageView.m_Title"] = new (string, object)[] { ("m_sortIconSprites", new Sprite[3]), ("m_sortStatusColors", new Color[2]) },
            // The records' tabs' looks (a sprite and two colours for the selected tab and for the others) and the row ops on
            // each tab, all in the row: the recent games' collect and share, the saved ones' praise, share and delete, the
            // shared ones' praise and delete.
            ["Home.GameRecordManageView"] = new (string, object)[] { ("m_TabBtnSprites", new Sprite[2]), ("m_TabBtnColors", new Color[4]),
                ("m_latestOpsConfigs", new[] { Op("collect", "收藏"), Op("share", "分享") }), ("m_latestOpsOutCount", 2),
                ("m_collectedOpsConfigs", new[] { Op("praise", "点赞"), Op("share", "分享"), Op("delete", "删除") }), ("m_collectedOpsOutCount", 3),
                ("m_sharedOpsConfigs", new[] { Op("praise", "点赞"), Op("delete", "删除") }), ("m_sharedOpsOutCount", 2) },
            // A record row's game logos' atlas, its score's colours (big win, won, lost) and sizes (big win, other), its praise's looks.
            ["Home.GameRecordManageView.m_ItemPrefab.GameRecordItemView"] = new (string, object)[]
                { ("m_LogoAtlas", new UnityEngine.U2D.SpriteAtlas()), ("m_WinValueColors", new Color[3]), ("m_WinValueSizes", new int[2]), ("m_PraiseSprites", new Sprite[2]) },
            // The tile faces' atlas for each quality: one blank cell for every tile.
            ["Mahjong.TileManager.tileQualityConfig"] = new (string, object)[] { ("textureSettings", new[] { Mahjong.TileQualityConfig.TextureQuality.High, Mahjong.TileQualityConfig.TextureQuality.Low }
                .Select(q => new Mahjong.TileQualityConfig.TextureSetting { quality = q, texture = new Texture2D(1, 1), tileTexRowCount = 1, tileTexColCount = 1 }).ToArray()) },
        };

        /// <summary>
        /// Arrays of plain rows (or of views), the field that numbers each and the step between numbers: the balance screen's
        /// row for each seat angle (0, 90, 180, 270 degrees) and its win fireworks' anchor at each, DDZ's bid buttons (no bid,
        /// then 1 to 3, their index), the share picker's platform buttons (two, one a platform).
        /// </summary>
        static readonly Dictionary<string, (string field, int step)> Numbered = new Dictionary<string, (string, int)>
        {
            ["Components.PerspectiveBalance.BalanceSecondView.playerBalanceSecondViewItems"] = ("angleIdx", 90),
            ["Components.PerspectiveBalance.FireworksEffectView.fireworksAnchors"] = ("angleIdx", 90),
            ["DDZ.Model.View.ScoreView.buttons"] = ("score", 1),
            ["Components.Share.ShareSelectView.shareBtns"] = ("platformType", 1),
        };

        /// <summary>
        /// Lists of views the code looks up by an enum field of theirs, and that field: the balance rows' flag views, one for each flag.
        /// </summary>
        static readonly Dictionary<string, (Type type, string field)> Keyed = new Dictionary<string, (Type, string)>
        {
            ["Components.PerspectiveBalance.PlayerFlagDataViewManager.flagViews"] = (typeof(Components.PerspectiveBalance.PlayerFlag), "flag"),
        };

        /// <summary>
        /// Fields whose object sits under another field's object: the login form's inputs, buttons and message; the bid choice's
        /// buttons; the register form's fields and buttons on their page, its result box's on its success or failure panel, and a
        /// field's hint on its hint panel; the halo list's info parts on its info panel.
        /// </summary>
        static readonly Dictionary<string, string> Under = new[] { "InputUserName", "InputPassword", "TextResult", "loginButton", "resetPasswordButton" }
            .ToDictionary(f => "Components.Login.LoginView." + f, f => "loginFormGO")
            .Concat(new[] { "itemRoot", "itemPass" }.ToDictionary(f => "AppIntegrated.GameObjectBridge.BidActView." + f, f => "root"))
            .Concat(new[] { "CheckItemUser", "CheckItemPassword", "BtnPrev", "BtnNext", "BtnClose" }.ToDictionary(f => "Components.Register.NewRegisterScenes." + f, f => "PageItems0"))
            .Concat(new[] { "CheckItemIdentifer", "CheckItemRealName", "CheckItemVerifyCode_Page1", "BtnAgreement", "BtnPrivacy", "ToggleAgreement", "AgreementWarning",
                "ButtonVerifyCode1", "BtnPrev1", "BtnNext1", "BtnClose1" }.ToDictionary(f => "Components.Register.NewRegisterScenes." + f, f => "PageItems1"))
            .Concat(new[] { "BtnLogin", "BtnSuccessClose", "TextSuccess" }.ToDictionary(f => "Components.Register.TRegisterNotification." + f, f => "NotificationSuccess"))
            .Concat(new[] { "BtnRetry", "BtnFailureClose", "TextFailure" }.ToDictionary(f => "Components.Register.TRegisterNotification." + f, f => "NotificationFailure"))
            .Concat(new[] { "infoName", "infoCountDown", "infoDescription", "buttonRoot", "closeBtn" }.ToDictionary(f => "Components.Prop.View.HaloListView." + f, f => "info"))
            .Append(new KeyValuePair<string, string>("Components.Register.THintItem.Hint", "Parent")).ToDictionary(e => e.Key, e => e.Value);

        /// <summary>
        /// Views that sit in another view's part, because the code shows them only through it: the box views in the treasure box's
        /// root for their box type.
        /// </summary>
        static readonly Dictionary<string, string> Inside = new Dictionary<string, string>
        {
            ["Components.Prop.View.BlindBoxView"] = "TreasureBoxView/boxRoots0", ["Components.Prop.View.ChooseBoxView"] = "TreasureBoxView/boxRoots1",
        };

        /// <summary>
        /// Arrays of references with another count than four: the register form's two pages.
        /// </summary>
        static readonly Dictionary<string, int> Counts = new Dictionary<string, int> { ["Components.Register.NewRegisterScenes.PageItems"] = 2, ["Components.Share.ShareSelectView.shareBtns"] = 2 };

        /// <summary>
        /// A component a field's object (or a type's object) also holds, because the code gets it from there (the in-app
        /// browser's page, and its return button, which carries the return text; the bid choice's game-object tag; a fade's
        /// canvas group; the records' clear-all and customer service, which are buttons, and their tabs' titles' shadows).
        /// </summary>
        static readonly Dictionary<string, Type> With = new Dictionary<string, Type>
        {
            ["Components.Card.CardObject"] = typeof(Components.Card.NewPokerMeshHelper), ["Mahjong.Tile"] = typeof(BoxCollider), ["Components.Prop.PropAndRewardObject"] = typeof(MeshRenderer),
            ["PDK.View.BalanceFirstView.winnerInfo"] = typeof(Components.UIAnimation.UIAnimationInOutPlaylist), ["DDZ.View.DDZBalanceFirstView.winnerInfo"] = typeof(Components.UIAnimation.UIAnimationInOutPlaylist),
            ["Components.ResetPassword.ResetPasswordInputUserName.inputFieldVerifyCode"] = typeof(UnityEngine.EventSystems.EventTrigger),
            ["Components.ResetPassword.ResetPasswordInputMail.inputFieldVerifyCode"] = typeof(UnityEngine.EventSystems.EventTrigger),
            ["Home.GameRecordManageView.m_ItemPrefab"] = typeof(Home.GameRecordItemView),
            ["Home.GameRecordManageView.m_ClearAllBtnObj"] = typeof(Button), ["Home.GameRecordManageView.m_customerServiceEntry"] = typeof(Button),
            ["Home.GameRecordManageView.m_TabBtnTexts"] = typeof(Shadow),
            ["AppIntegrated.GameObjectBridge.BidActView"] = typeof(Components.EntityHub.GameObjectIdTag), ["Components.Effects.FadeInOutEffect.target"] = typeof(CanvasGroup),
            ["Components.Browser.InnerBrowser.browserGo"] = typeof(ZenFulcrum.EmbeddedBrowser.Browser), ["Components.Browser.InnerBrowser.txtReturn"] = typeof(Button),
        };

        /// <summary>
        /// Views a field's object holds as children of its own, because the code finds them there: a grid cell's prop item and
        /// store entry (the bag's list turns each on for its own kind of cell).
        /// </summary>
        static readonly Dictionary<string, Type[]> Holding = new Dictionary<string, Type[]>
        {
            ["Components.UI.ScrollGrid.cellPrefab"] = new[] { typeof(Components.Prop.View.Prop3DShowcaseItem), typeof(Components.GamePropsStore.Scripts.View.ShortcutPropStoreView) },
        };

        /// <summary>
        /// A button's click (or a tap capture's tap) the prefab wires in the inspector (a persistent call): the owner's method it
        /// calls (the records' play, search, clear-all and customer service, the replay's play, pause and exit, the top bar's customer
        /// service, the in-app browser's return, DDZ's bid buttons).
        /// </summary>
        static readonly Dictionary<string, string> Taps = new Dictionary<string, string>
        {
            ["Home.GameRecordItemView.m_PlayBtn"] = "OnClickPlay", ["Home2.TopBar.customerService"] = "OnCustomerServiceEntryClick",
            ["Components.Browser.InnerBrowser.txtReturn"] = "OnClickReturn", ["Home.GameRecordManageView.m_SearchAndPlayBtn"] = "OnClickSearch",
            ["Home.GameRecordManageView.m_ClearAllBtnObj"] = "OnClickClearAllNotCollect", ["Home.GameRecordManageView.m_customerServiceEntry"] = "OnClickContactCustomerService",
            ["PokerGames.DDZ.Room.AskScoreButton.uiTapCapture"] = "OnClick", ["Components.GameRecord.GameRecordPlayerView.btnPlay"] = "Continue",
            ["Components.GameRecord.GameRecordPlayerView.btnPause"] = "Pause", ["Components.GameRecord.GameRecordPlayerView.btnExit"] = "Exit",
        };

        /// <summary>
        /// In/out animations whose ends the prefab wires to their owner: the out end calls the owner's method that closes it (the
        /// confirmation box's Clear, the task list's Close; SetActive: the owner's object is deactivated, as the recycle panel's
        /// hide does; none for the share picker, whose tweens show and hide it) and the in start opens the owner's object again.
        /// Each plays a blank interval in and out, so that its ends come.
        /// </summary>
        static readonly Dictionary<string, string> OutEnds = new Dictionary<string, string>
        {
            ["Components.ConfirmationBox.popAnim"] = "Clear", ["Components.ServerEvent.TaskListWindow.uiAnim"] = "Close",
            ["Components.Prop.View.PropRecyclePanel.uiAnim"] = "SetActive", ["Components.Share.ShareSelectView.anim"] = null,
        };

        /// <summary>
        /// Buttons a field's object (or a view, by its type's name) holds, each wired in the prefab to one of the object's own
        /// methods (the trump choice's suits; the records' return and tabs, the records button; the share picker's cancel).
        /// </summary>
        static readonly Dictionary<string, string[]> Wired = new Dictionary<string, string[]>
        {
            ["SDH.View.ChooseHostView._window"] = new[] { "OnBtnNoneClick", "OnBtnDiamondClick", "OnBtnClubClick", "OnBtnHeartClick", "OnBtnSpadeClick" },
            ["Home.GameRecordManageView"] = new[] { "OnClickReturn", "OnClickNotCollectedTab", "OnClickCollectedTab", "OnClickPlayerShareTab" },
            ["Home.GameRecordWidget"] = new[] { "OnClickBtn" },
            ["Components.Share.ShareSelectView"] = new[] { "Cancel" },
        };

        /// <summary>The buttons Wired gives the object under its key, each calling the object's method of its name.</summary>
        static void WireButtons(Component owner, string key, int depth)
        {
            foreach (var method in Wired.GetValueOrDefault(key, new string[0])) Wire(((Button)Make(typeof(Button), method, owner.transform, depth)).onClick, owner, method);
        }

        /// <summary>
        /// A list of op views each bound to its op's id, its button wired in the prefab to the method of the view holding the
        /// list: a record row's built-in ops.
        /// </summary>
        static readonly Dictionary<string, (string id, string method)[]> Bound = new Dictionary<string, (string, string)[]>
        {
            ["Home.GameRecordItemOps.internalOps"] = new[] { ("collect", "OnClickCollect"), ("share", "OnClickShare"), ("delete", "OnClickDelete"), ("praise", "OnClickPraise") },
        };

        /// <summary>
        /// A records tab's row op: its id and its button's text, active.
        /// </summary>
        static Home.RecordItemOpConfig Op(string id, string text) => new Home.RecordItemOpConfig(id) { Active = true, Text = text };

        /// <summary>
        /// The component an abstract field type gets, and the ring's item (the friend list's, its one kind).
        /// </summary>
        static readonly Dictionary<Type, Type> Concrete = new Dictionary<Type, Type>
        {
            [typeof(Graphic)] = typeof(Image), [typeof(MaskableGraphic)] = typeof(Image), [typeof(Selectable)] = typeof(Button),
            [typeof(TMPro.TMP_Text)] = typeof(TMPro.TextMeshProUGUI), [typeof(Behaviour)] = typeof(Image),
            [typeof(Components.Friends.RingScrollItemView)] = typeof(Components.Friends.FriendsListItemView),
        };

        /// <summary>
        /// Children the code finds by name (Transform.Find), as the engine's default widgets have them.
        /// </summary>
        static readonly Dictionary<Type, string> Named = new Dictionary<Type, string> { [typeof(Dropdown)] = "Template" };

        const int Depth = 5;

        /// <summary>
        /// The scene's views under one canvas, each registered with the ViewsManager (a ModelingView).
        /// </summary>
        public static void Build(string path, Scene scene, Func<string, Type> type)
        {
            // By the scene's name and, for a room variant, its folder too.
            var variant = System.IO.Path.ChangeExtension(path, null).Replace("Assets/Scenes/", "");
            var names = new[] { scene.name, variant }.Distinct().SelectMany(key => Scenes.GetValueOrDefault(key, new string[0])).ToArray();
            if (names.Length == 0) return;
            var canvas = new GameObject("Canvas", typeof(RectTransform));
            canvas.AddComponent<Canvas>();
            foreach (var name in names)
            {
                // A view the scene holds more than once is listed with its mode, or the id the code addresses it by, after a space.
                var viewType = type(name.Split(' ')[0]);
                var view = Make(viewType, viewType.Name, canvas.transform, 0);
                if (view is Components.ModelingView modelingView) modelingView.AutoRegister = true;
                SetValues(view, name);
                WireButtons(view, name, 1);
                view.gameObject.SetActive(Shown.Contains(name));
            }
            foreach (var name in names.Where(Inside.ContainsKey))
                canvas.transform.Find(type(name).Name).SetParent(canvas.transform.Find(Inside[name]), false);
            // The card table's areas, one for each type and seat as the scene mounts them on the card manager, and the card
            // selector's hand: the self seat's hand area of the table, one object for both.
            if (canvas.GetComponentInChildren<Components.Card.CardManager>(true) is Components.Card.CardManager table)
            {
                var areas = (Components.Card.CardAreaArray[])typeof(Components.Card.CardManager).GetField("areas", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(table);
                for (int t = 0; t < areas.Length; t++)
                    areas[t] = new Components.Card.CardAreaArray(4) { Array = Enumerable.Range(0, 4).Select(i => (Components.Card.CardArea)Make(typeof(Components.Card.CardArea), (Components.Card.CardAreaType)t + "" + i, table.transform, 1)
                        .Also(a => { typeof(Components.Card.CardArea).GetField("cardAreaType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(a, (Components.Card.CardAreaType)t); typeof(Components.Card.CardArea).GetField("cardAreaIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(a, i); })).ToArray() };
                var hand = table.GetCardArea(Components.Card.CardAreaType.Hand);
                foreach (var selector in canvas.GetComponentsInChildren<Components.Card.CardSelector>(true))
                    typeof(Components.Card.CardSelector).GetField("cardArea", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(selector, hand);
                // WELBENO's selector likewise, its button group's confirm and cancel wired to its action.
                foreach (var selector in canvas.GetComponentsInChildren<WELBENO.View.CardAreaSelector>(true))
                {
                    typeof(WELBENO.View.CardAreaSelector).GetField("cardArea", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(selector, hand);
                    ((WELBENO.View.CardActionButtonGroup)typeof(WELBENO.View.CardAreaSelector).GetField("buttonGroup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selector)).OnClickEvent.AddListener(selector.OnAction);
                }
                if (PokerRooms.Contains(variant)) LayPokerTable(table);
            }
        }

        static readonly string[] PokerRooms = { "3DPDK;3DPDK15/RoomScene", "3DDDZ/RoomScene", "3DNCGZ/RoomScene", "3DSITUAN/RoomScene" };

        /// <summary>
        /// The shedding-poker rooms' table: each seat's hand and played cards on its side of the table (the user's hand nearest
        /// the room's main shot, the side seats' turned along it), each area's cards in a row centred on it, a card's width
        /// apart (the code's list layout), the cards at 0.4 of their size (so that WELBENO's 40 and NCGZ's 27 fit the screen);
        /// the base and deal piles in the middle, the tricks' discards beyond; the card template a card's box (CardBox).
        /// </summary>
        static void LayPokerTable(Components.Card.CardManager table)
        {
            var row = new Components.Card.Layout.CardsLayoutConfig { cardScale = 0.4f, offset = Vector3.right, centerOffset = new Bool3(true, false, false) };
            var hands = new[] { new Vector3(0f, 0f, 0f), new Vector3(10f, 0f, 5f), new Vector3(0f, 0f, 13f), new Vector3(-10f, 0f, 5f) };
            var outs = new[] { new Vector3(0f, 0f, 2.5f), new Vector3(3f, 0f, 5f), new Vector3(0f, 0f, 7.5f), new Vector3(-3f, 0f, 5f) };
            foreach (var area in table.GetComponentsInChildren<Components.Card.CardArea>(true))
            {
                var type = area.areaType;
                area.transform.localPosition = type == Components.Card.CardAreaType.Hand ? hands[area.areaIndex] : type == Components.Card.CardAreaType.Out ? outs[area.areaIndex]
                    : type == Components.Card.CardAreaType.Discard ? new Vector3(0f, 0f, 18f) : new Vector3(0f, 0f, 5f);
                if (area.areaIndex % 2 == 1) area.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
                area.safeLayout = area.gameObject.AddComponent<Components.Card.Layout.CardListLayout>().Also(l => l.cfg = row);
            }
            CardBox(((Components.Card.CardPool)typeof(Components.Card.CardManager).GetField("cardPool", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(table)).defaultPrefab);
        }

        /// <summary>
        /// A card template (the poker rooms' and ZiPai's) a poker card's size: a mesh of 1 x 1.4, whose bounds the layouts read,
        /// and a box of that size on the cards' layer, which the card selector's world taps hit.
        /// </summary>
        public static void CardBox(Component card)
        {
            var filter = card.gameObject.AddComponent<MeshFilter>();
            filter.sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(1f, 1.4f, 0f)) };
            typeof(Components.Card.NewPokerMeshHelper).GetField("cardMeshFilter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card.GetComponent<Components.Card.NewPokerMeshHelper>(), filter);
            card.gameObject.layer = LayerMask.NameToLayer("Cards");
            card.gameObject.AddComponent<BoxCollider>().size = new Vector3(1f, 0.03f, 1.4f);
        }

        /// <summary>
        /// The GlobalPopup config asset, over its popup prefabs.
        /// </summary>
        public static Object PopupConfig(Func<string, Type> type)
        {
            var config = ScriptableObject.CreateInstance(type("GameBase.PopupConfig"));
            var prefabs = new List<GameObject>();
            foreach (var (name, typeName) in Popups)
            {
                var popup = Make(type(typeName), name, null, 0).gameObject;
                popup.AddComponent<Canvas>();
                Resources.Register("Popups/" + name, popup);
                prefabs.Add(popup);
            }
            type("GameBase.PopupConfig").GetField("PopupPrefabList").SetValue(config, prefabs.ToArray());
            return config;
        }

        /// <summary>
        /// A new object named name under parent holding a component of type, filled.
        /// </summary>
        public static Component Make(Type type, string name, Transform parent, int depth)
        {
            var go = new GameObject(name, typeof(RectTransform));
            // A prefab is built inactive, so that no Awake runs on it (Resources.Register makes it an asset).
            if (parent == null) go.SetActive(false);
            else go.transform.SetParent(parent, false);
            // An abstract component the type requires (a graphic) is given as its concrete placeholder first.
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (required.m_Type0 != null && Concrete.TryGetValue(required.m_Type0, out var concrete) && go.GetComponent(required.m_Type0) == null) go.AddComponent(concrete);
            return Fill(type == typeof(GameObject) || type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type), depth);
        }

        static Component Fill(Component component, int depth)
        {
            // A button is a text button: its label is its own target graphic (found by GetComponentInChildren, hidden or not).
            if (component is Button && component.GetComponent<Graphic>() == null) component.gameObject.AddComponent<Text>();
            if (With.TryGetValue(component.GetType().FullName, out var with) && component.GetComponent(with) == null) SetValues(Fill(component.gameObject.AddComponent(with), depth + 1), component.GetType().FullName + "." + with.Name);
            // A mesh renderer's model has two material slots (a card's back and face), each a blank material.
            if (component is MeshRenderer renderer && renderer.sharedMaterials.Length == 0) renderer.sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null) };
            // A scroll view that snaps (the store's rows, the rank rows) scrolls, in its viewport, content that says where it snaps.
            if (component is ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap.ScrollEdgeSnap && component.GetComponent<ScrollRect>() is ScrollRect scroll && scroll.content == null)
                scroll.content = (RectTransform)Make(typeof(ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap.GridLayoutSnapableContent), "Content",
                    scroll.viewport = (RectTransform)Make(typeof(RectTransform), "Viewport", component.transform, depth + 1), depth + 1).transform;
            foreach (var named in Named)
                if (named.Key.IsInstanceOfType(component)) Make(typeof(RectTransform), named.Value, component.transform, depth + 1);
            if (depth < Depth) FillFields(component, component, depth);
            // What is left null of its serialized fields the player gives as an engine would: empty arrays and strings.
            return Host.Serialized(component);
        }

        /// <summary>
        /// Gives each serialized reference of target (the component or a plain [Serializable] object it holds) that
        /// is unset a placeholder under the component's object.
        /// </summary>
        static void FillFields(Component owner, object target, int depth, int level = 0)
        {
            for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || Empty.Contains(t.FullName + "." + f.Name)) continue;
                    var type = f.FieldType;
                    var value = f.GetValue(target);
                    var element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
                    // An array labelled by an enum's names has an entry for each; any other array of references four.
                    var label = f.GetCustomAttributes().FirstOrDefault(a => a.GetType().Name == "ArrayLabelAttribute");
                    var labels = label?.GetType().GetField("labels").GetValue(label) as string[];
                    // A match-three prefab config finds its prefabs by their objects' names: one for each name of its enum.
                    var keys = t.IsGenericType && t.GetGenericTypeDefinition().FullName == "Components.Game.MatchThree.View.Config.PrefabConfig`2" ? Enum.GetNames(t.GetGenericArguments()[0]) : null;
                    // A list of views each standing for one value of an enum field of theirs: one for each value.
                    var keyed = Keyed.TryGetValue(t.FullName + "." + f.Name, out var key) ? key : default;
                    keys ??= keyed.type == null ? null : Enum.GetNames(keyed.type);
                    if (type.IsArray && !Placeable(element) && labels != null && (value == null || ((Array)value).Length == 0))
                    {
                        // Each entry of a plain serializable class is an object of its own, as an engine gives it (a seat's bubbles).
                        var array = Array.CreateInstance(element, labels.Length);
                        if (element.IsClass && element.IsSerializable && !typeof(Object).IsAssignableFrom(element) && element.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
                            for (int i = 0; i < array.Length; i++) array.SetValue(Host.Serialized(Activator.CreateInstance(element, true)), i);
                        f.SetValue(target, array);
                    }
                    else if (element != null && Placeable(element) && (value == null || ((System.Collections.IList)value).Cast<object>().All(v => v == null)))
                    {
                        var items = Enumerable.Range(0, keys?.Length ?? labels?.Length ?? Counts.GetValueOrDefault(t.FullName + "." + f.Name, 4)).Select(i => Placeholder(owner, t.FullName + "." + f.Name, keys?[i] ?? f.Name + i, element, depth)).ToArray();
                        if (keyed.type != null)
                            for (int i = 0; i < items.Length; i++) element.GetField(keyed.field).SetValue(items[i], Enum.Parse(keyed.type, keys[i]));
                        foreach (var (op, i) in Bound.GetValueOrDefault(t.FullName + "." + f.Name, new (string id, string method)[0]).Select((op, i) => (op, i)))
                        {
                            ((Home.RecordItemOpView)items[i]).bindId = op.id;
                            Wire(((Button)typeof(Home.RecordItemOpView).GetField("btn", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(items[i])).onClick, owner.GetComponentInParent<Home.GameRecordItemView>(true), op.method);
                        }
                        if (Numbered.TryGetValue(t.FullName + "." + f.Name, out var numbered))
                            for (int i = 0; i < items.Length; i++) element.GetField(numbered.field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(items[i], i * numbered.step);
                        var list = type.IsArray ? Array.CreateInstance(element, items.Length) : (System.Collections.IList)Activator.CreateInstance(type);
                        for (int i = 0; i < items.Length; i++)
                            if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
                        f.SetValue(target, list);
                    }
                    else if (Placeable(type) && !(value is Object o && o))
                        f.SetValue(target, Placeholder(owner, t.FullName + "." + f.Name, f.Name, type, depth));
                    // A prop object's provider, an Object field, is read as its addressable config.
                    else if (f.Name == "addressableObjectProvider" && value == null)
                        f.SetValue(target, Host.Serialized(ScriptableObject.CreateInstance<Components.Prop.View.AddressablePropAndRewardObjectConfig>()));
                    // The prop panel's look, an Object field, is read as its default worker.
                    else if (f.Name == "defaultWorker" && value == null)
                        f.SetValue(target, Make(typeof(Components.Prop.View.NormalVisualization), f.Name, owner.transform, depth + 1));
                    else if (type == typeof(Material) && value == null)
                        f.SetValue(target, new Material((Shader)null) { name = f.Name });
                    else if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract && value == null && depth < Depth)
                    {
                        // A config asset: its references are inert templates under a holder of their own, an asset as the config is
                        // (not under the view, whose code may clear its own children).
                        var asset = ScriptableObject.CreateInstance(type);
                        var holder = Make(typeof(Transform), f.Name, null, depth);
                        FillFields(holder, asset, depth + 1);
                        Resources.Register("Configs/" + t.FullName + "." + f.Name, holder.gameObject);
                        SetValues(asset, t.FullName + "." + f.Name);
                        f.SetValue(target, Host.Serialized(asset));
                    }
                    else if (element != null && Numbered.TryGetValue(t.FullName + "." + f.Name, out var number) && (value == null || ((System.Collections.IList)value).Count == 0))
                    {
                        // Plain rows the code looks up by their number: four (or as Counts has it), numbered by the step from 0, each one's references under an object of its own.
                        var count = Counts.GetValueOrDefault(t.FullName + "." + f.Name, 4);
                        var list = type.IsArray ? Array.CreateInstance(element, count) : (System.Collections.IList)Activator.CreateInstance(type);
                        var numberField = element.GetField(number.field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        for (int i = 0; i < count; i++)
                        {
                            var item = Activator.CreateInstance(element, true);
                            numberField.SetValue(item, numberField.FieldType.IsEnum ? Enum.ToObject(numberField.FieldType, i * number.step) : i * number.step);
                            FillFields(Make(typeof(Transform), f.Name + i, owner.transform, depth), item, depth, level + 1);
                            if (type.IsArray) list[i] = item; else list.Add(item);
                        }
                        f.SetValue(target, list);
                    }
                    else if (element == null && level < 7 && Holds(type, 0))
                    {
                        // A plain object's references sit under an object of its own, named after the field.
                        if (value == null && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes) != null)
                            f.SetValue(target, value = Activator.CreateInstance(type, true));
                        if (value != null) FillFields(Make(typeof(Transform), f.Name, Parent(owner, t.FullName + "." + f.Name), depth), value, depth, level + 1);
                    }
                }
        }

        /// <summary>
        /// Whether a plain [Serializable] class of the app holds references to place.
        /// </summary>
        static bool Holds(Type type, int level) =>
            level < 3 && type.IsClass && type.IsSerializable && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
            && !typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly
            && type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(f => !f.IsInitOnly && !f.IsNotSerialized
                && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && (Placeable(f.FieldType) || Holds(f.FieldType, level + 1)));

        static bool Placeable(Type type) =>
            type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && (!type.IsAbstract || Concrete.ContainsKey(type));

        /// <summary>
        /// The object a field refers to: the owner's own, or a new child (one level deeper for the Deeper fields; under an
        /// inactive holder for an item prefab (a field named ...Prefab, ...Pref or ...Template), so that only its copies run).
        /// </summary>
        static object Placeholder(Component owner, string field, string name, Type type, int depth)
        {
            if (Own.Contains(field))
                return type == typeof(GameObject) ? owner.gameObject : (object)(owner.GetComponent(type) ?? Fill(owner.gameObject.AddComponent(Concrete.GetValueOrDefault(type, type)), depth + 1));
            if (Concrete.TryGetValue(type, out var concrete)) type = concrete;
            var parent = Parent(owner, field);
            // An object another field's object was put under already.
            if (type == typeof(GameObject) && parent.Find(name) is Transform made) return made.gameObject;
            if (Deeper.Contains(field)) parent = new GameObject(name + "Parent", typeof(RectTransform)).transform.Also(p => p.SetParent(owner.transform, false));
            if ((name.IndexOf("pref", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("template", StringComparison.OrdinalIgnoreCase) >= 0) && !InPlace.Contains(field))
            {
                var holder = owner.transform.Find("Prefabs") ?? new GameObject("Prefabs", typeof(RectTransform)).transform.Also(p => p.SetParent(owner.transform, false));
                holder.gameObject.SetActive(false);
                parent = holder;
            }
            var placeholder = Make(type, name, parent, depth + 1);
            if (With.TryGetValue(field, out var with)) SetValues(Fill(placeholder.gameObject.AddComponent(with), depth + 1), field + "." + with.Name);
            foreach (var held in Holding.GetValueOrDefault(field, Type.EmptyTypes)) Make(held, held.Name, placeholder.transform, depth + 1);
            if (Closed.Contains(field)) placeholder.gameObject.SetActive(false);
            if (Taps.TryGetValue(field, out var tap)) Wire(placeholder.GetComponent<Button>()?.onClick ?? placeholder.GetComponent<Components.UI.UITapCapture>().TapEvent, owner, tap);
            WireButtons(placeholder, field, depth + 1);
            if (OutEnds.TryGetValue(field, out var end) && placeholder is Components.UIAnimation.UIAnimationInOutPlaylist playlist)
            {
                foreach (var animations in new[] { playlist._inAnimations, playlist._outAnimations })
                    playlist.DeserializePlaylist(animations.GetHashCode(), "[UI_Playlist]" + new Components.UIAnimation.UIAnimationInterval().Serialize(), true);
                Wire(playlist.onInStart, owner.gameObject, "SetActive", true);
                if (end == "SetActive") Wire(playlist.onOutEnd, owner.gameObject, end, false);
                else if (end != null) Wire(playlist.onOutEnd, owner, end);
            }
            SetValues(placeholder, field);
            return type == typeof(GameObject) ? placeholder.gameObject : placeholder;
        }

        /// <summary>
        /// A persistent call on the event (a button's click, a tap capture's tap) to the target's method, with its bool argument if given.
        /// </summary>
        static void Wire(UnityEngine.Events.UnityEventBase e, Object target, string method, bool? argument = null)
        {
            var calls = (System.Collections.IList)typeof(UnityEngine.Events.UnityEventBase).GetField("m_PersistentCalls", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(e);
            calls.Add(Activator.CreateInstance(calls.GetType().GetGenericArguments()[0], true).Also(c => { c.GetType().GetField("target").SetValue(c, target); c.GetType().GetField("methodName").SetValue(c, method); c.GetType().GetField("boolArgument").SetValue(c, argument); }));
        }

        /// <summary>
        /// Gives a field's object or config asset (or a view, by its type's name) the plain values Values holds for it.
        /// </summary>
        static void SetValues(object target, string key)
        {
            foreach (var (plain, value) in Values.GetValueOrDefault(key, new (string, object)[0]))
                for (var t = target.GetType(); t != null; t = t.BaseType)
                    if (t.GetField(plain, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) { f.SetValue(target, value); break; }
        }

        /// <summary>
        /// Where a field's object goes: under the owner, or under the object of the field Under names.
        /// </summary>
        static Transform Parent(Component owner, string field)
        {
            if (!Under.TryGetValue(field, out var under)) return owner.transform;
            return owner.transform.Find(under) ?? new GameObject(under, typeof(RectTransform)).transform.Also(p => p.SetParent(owner.transform, false));
        }

        static T Also<T>(this T value, Action<T> act)
        {
            act(value);
            return value;
        }
    }
}
