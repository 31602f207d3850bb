/*
 * Shows a final score board from a score-board hyperlink by publishing three view models: a player
 * panel, the board itself and a return button. Opening also subscribes to camera status, so moving
 * to any camera preset other than the final-score one closes the board. The subscription lives in
 * one field and is disposed before each new open and on close. Publishing never waits for the
 * views, so OpenAsync completes at once with the same hyperlink.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.GameModel.View;
using Components.Extend;
using Components.User;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UnityEngine.Events;

namespace Components.HyperlinkOpeners
{
    public class ScoreBoardHyperlinkOpener : AHyperlinkOpener<ScoreBoardHyperlink>
    {
        private IPub viewModelPub;

        private Share.ShareScreenShotCtrler _shareScreenShotCtrler;
        /// <summary>
        /// Holds at most one camera-status subscription; it is replaced on every open and disposed
        /// by CloseScoreBoard.
        /// </summary>
        private System.IDisposable _cameraStatusDisposable;

        public ScoreBoardHyperlinkOpener(IPub viewModelPub, Share.ShareScreenShotCtrler shareScreenShotCtrler)
        {
            this.viewModelPub = viewModelPub;
            _shareScreenShotCtrler = shareScreenShotCtrler;
        }

        /// <summary>
        /// Discards the publish task, so the caller continues before any view has handled the
        /// model.
        /// </summary>
        void PushToViewNoBlocking(object model)
        {
            // ReSharper disable once AssignmentIsFullyDiscarded
            _ = viewModelPub.Publish(model);
        }

        public override Task<ScoreBoardHyperlink> OpenAsync(ScoreBoardHyperlink hyperlink)
        {
            // Host and player info come from the user database and stay null when no entry is
            // found. Strong and normal wins both map to Win, strong and normal losses both map to
            // Lose, and any other style shows Normal.
            var logPlayerModel = new FinalGameScoreView.Model
            {
                show = true,
                hostUserPropInfo = App.database.UserInfos.SafeGet(hyperlink.host)?.UserInfo,
                userPropInfo = App.database.UserInfos.SafeGet(hyperlink.model)?.UserInfo,
                style = hyperlink.style switch
                {
                    ScoreBoardHyperlink.Style.Win => FinalGameScoreView.Model.Style.Win,
                    ScoreBoardHyperlink.Style.StrongWin => FinalGameScoreView.Model.Style.Win,
                    ScoreBoardHyperlink.Style.Lose => FinalGameScoreView.Model.Style.Lose,
                    ScoreBoardHyperlink.Style.StrongLose => FinalGameScoreView.Model.Style.Lose,
                    _ => FinalGameScoreView.Model.Style.Normal,
                }
            };

            var viewReturnModel = new FinalGameScoreReturnView.Model
            {
                IsShow = true,
                OnClose = CloseScoreBoard,
            };

            // Every row reuses the header's column sizes. Unlike the panel style, row styles keep
            // the strong or normal distinction, and Normal or unlisted styles show as NormalWin.
            var viewBoardModel = new FinalGameScoreBoardView.Model
            {
                title = hyperlink.title,
                description = hyperlink.description,
                header = new FinalGameScoreItemView.Model
                {
                    items = hyperlink.content.headers,
                    itemSizes = hyperlink.content.sizes
                },
                userScores = hyperlink.content.rows.Select(u =>
                {
                    return new FinalGameScoreItemView.Model
                    {
                        items = u.cells,
                        itemSizes = hyperlink.content.sizes,
                        style = u.style switch
                        {
                            ScoreBoardHyperlink.Style.Normal => FinalGameScoreItemView.Style.NormalWin,
                            ScoreBoardHyperlink.Style.Win => FinalGameScoreItemView.Style.NormalWin,
                            ScoreBoardHyperlink.Style.StrongWin => FinalGameScoreItemView.Style.StrongWin,
                            ScoreBoardHyperlink.Style.Lose => FinalGameScoreItemView.Style.NormalLose,
                            ScoreBoardHyperlink.Style.StrongLose => FinalGameScoreItemView.Style.StrongLose,
                            _ => FinalGameScoreItemView.Style.NormalWin,
                        }
                    };
                }).ToArray(),
                interactions = hyperlink.interactions?
                    .Where(i => MatchCondition(i))
                    .Select(i => (i.title, (UnityAction)(() => App.openerHub.OpenAsync(i.onClick).Ignore())))
                    .ToArray() ?? DefaultInteractions()
            };

            // Disposing the earlier subscription first keeps an older camera handler from closing
            // a board opened later.
            _cameraStatusDisposable?.Dispose();

            _cameraStatusDisposable = App.Topics.Subscribe<Cam.CameraStatus>(OnCameraStatusChanged);
            
            PushToViewNoBlocking(logPlayerModel);
            PushToViewNoBlocking(viewBoardModel);
            PushToViewNoBlocking(viewReturnModel);
            return Task.FromResult(hyperlink);
        }

        private void OnCameraStatusChanged(Cam.CameraStatus cs)
        {
            // Every camera preset except FinalScore closes the board.
            if(cs.Preset.type != Cam.CameraPresetType.FinalScore) CloseScoreBoard();
        }

        /// <summary>
        /// Called by the return button and by the camera handler. It disposes the subscription
        /// first, so later camera events no longer trigger the close.
        /// </summary>
        private void CloseScoreBoard()
        {
            _cameraStatusDisposable?.Dispose();
            PushToViewNoBlocking(new FinalGameScoreReturnView.Model() { IsShow = false });
            PushToViewNoBlocking(new FinalGameScoreView.Model() { show = false });
        }

        private static bool MatchCondition(ScoreBoardHyperlink.Interaction interaction)
        {
            // Interactions with no recognised condition are always visible.
            return interaction.visibleCondition switch
            {
                InteractionVisibleCondition.IsMobile => FeatureConfig.IsMobile,
                InteractionVisibleCondition.IsDesktop => FeatureConfig.IsPC,
                _ => true
            };
        }

        private (string, UnityAction)[] DefaultInteractions()
        {
            // When no share platform is available, the board shows no buttons. Otherwise there is
            // one share button, which creates a full-screen screenshot with all its arguments
            // null.
            if (!Common.GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform)
            {
                return System.Array.Empty<(string, UnityAction)>();
            }
            
            return new[]
            {
                ("分享成绩", (UnityAction)(() => _shareScreenShotCtrler.CreateShareFullScreenShot(null, null, null, null)))
            };
        }
    }
}
