/*
 * Opens game hyperlinks. It checks expiry and, for server games, that the target server exists,
 * then announces the jump and enters the game through GameLoader. While a game runs, start topics
 * set a delay flag, and an open made then waits on a TaskCompletionSource until an end or
 * non-reconnecting exit topic. A newer open cancels an older wait. CurrentJumpGameEvent tracks the
 * latest requested jump, so a superseded open returns null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.Avatar;
using Components.DataCenter;
using Components.Prop;
using Components.GameEntrance;
using Components.Guide.Scripts;
using static Components.Prop.TextHyperlinkView;
using Components.ServerEvent.Scripts.Handler;
using Common;
using AppIntegrated;
using Components.Topic;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using PokerGames.Common.Generic;
using Zalnotia;
using UniRx;
using Nornerio.ClojureTool;
using UI;
using UnityEngine;
using Components.EntityHub;
using Components.Topic.HyperlinkTopics;
using System.Collections.Generic;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.HyperlinkOpeners
{
    // 类型除了传入的字段还要传入 Clojure link 以适应业务场景
    public class GameHyperlinkOpener : AHyperlinkOpener<GameHyperlink>, IDisposable
    {
        private readonly GameLoader _gameLoader;
        private readonly IPub _viewPub;
        private readonly DataBaseUpdater _dataUpdater;
        private readonly CompositeDisposable _disposables;

        public JumpGameEvent CurrentJumpGameEvent { get; private set; }

        public bool IsWaitingJump => _delayTaskSource != null;
        public bool IsJumping => CurrentJumpGameEvent?.Status == DoStatus.Todo;

        public GameHyperlinkOpener(GameLoader gameLoader, IPub viewPub, PubSub topicSub, DataBaseUpdater dataUpdater)
        {
            _gameLoader = gameLoader;
            _viewPub = viewPub;
            _dataUpdater = dataUpdater;
            _disposables = new CompositeDisposable(
                topicSub.Subscribe<StartServerGameTopic>(SetNeedDelayGameJump),
                topicSub.Subscribe<EndServerGameTopic>(AllowGameJump),
                topicSub.Subscribe<StartLocalGameTopic>(SetNeedDelayGameJump),
                topicSub.Subscribe<EndLocalGameTopic>(AllowGameJump),
                topicSub.Subscribe<ExitGameServerTopic>(ReceiveExitGameServerTopic));
        }

        public void Dispose()
        {
            _disposables.Dispose();
        }

        /// <summary>
        /// Start-game topics set this flag, and end-game and non-reconnecting exit topics clear it.
        /// </summary>
        private bool _needDelayGameJump;
        /// <summary>
        /// Only the most recent waiting open owns this source; AllowGameJump completes it, and a
        /// newer waiting open cancels it.
        /// </summary>
        private TaskCompletionSource<Unit> _delayTaskSource;

        public override Task<GameHyperlink> OpenAsync(GameHyperlink hyperlink)
        {
            return OpenAsync(hyperlink, null);
        }

        public async Task<GameHyperlink> OpenAsync(GameHyperlink hyperlink, object cljLink)
        {
            // Check if hyperlink is not expired
            var friendlyName = ExtendServerGameType.ToFriendlyName(hyperlink);
            // An expiredAt of zero or less means the link never expires. Otherwise it is compared
            // with the prop server's time in milliseconds: expiredAt 1000 against now 1500 fails
            // with the custom tip or a default message.
            if (hyperlink.expiredAt > 0 && hyperlink.expiredAt < App.database.NowMsInPropSvr)
            {
                await _viewPub.Publish(new TextHyperlinkView.Model(string.IsNullOrEmpty(hyperlink.expiredTip) ? $"链接已过期，{friendlyName} 传送失败" : hyperlink.expiredTip));
                return null;
            }

            var gameKeyword = hyperlink.gameType.ToKeyword();
            var serverName = hyperlink.serverName;
            object server = null;
            // Check that server game exists
            if (GameLoader.IsServerGame(hyperlink.gameType))
            {
                // The link's field entry takes precedence; otherwise the server is looked up by
                // game keyword, then by server name, among the known game servers.
                server = cljLink?.Get(Clj.Keyword("field")) ?? GameEntranceCtrler.GameServers.Get(gameKeyword)?.Get(serverName);
                if (server == null)
                {
                    await _viewPub.Publish(new TextHyperlinkView.Model($"找不到{friendlyName} 传送失败"));
                    return null;
                }
            }

            var finalLink = cljLink ?? Clj.Map(Clj.Keyword("game", "type"), gameKeyword, Clj.Keyword("server", "name"), serverName);
            // Reports to the Clojure system that the link is valid, using the given link or one
            // built from game type and server name.
            App.CljSystem.Dispatch(Clj.Map(Clj.Keyword("event-id"), Clj.Keyword("event-id", "game-link-valid-opened"), Clj.Keyword("hyperlink"), finalLink));

            // When the current scene already supports this link, only its on-match hyperlinks open
            // and no jump happens.
            if (Components.DataCenter.HyperlinkMatcher.IsNowUnitySceneSupported(hyperlink))
            {
                cljLink?.Get(Clj.Keyword("on-match"))?.OpenHyperlinks();
                return null;
            }

            App.Topics.Publish(new GameHyperlinkTopic
            {
                link = hyperlink,
                hyperlink = cljLink
            });

            // The jump is recorded before any wait, so a later open can replace it, which the
            // check after the wait detects.
            CurrentJumpGameEvent = new JumpGameEvent(hyperlink, DoStatus.Todo);
            var supplier = cljLink?.Get(Clj.Keyword("on-start"));
            if (supplier != null)
            {
                supplier.OpenHyperlinks();
            }
            else
            {
                _viewPub.Publish(new TextHyperlinkView.Model(
                    _needDelayGameJump ? "本局结束后传送您到" : "已传送您到", friendlyName ?? ""));
            }

            // The flag is read once here; if it changes later, this open still follows the
            // decision made now.
            bool needLaterJumpToGame = _needDelayGameJump;
            if (needLaterJumpToGame)
            {
                // A previous waiting open is cancelled, so its await throws and that open returns
                // null.
                _delayTaskSource?.SetCanceled();
                var delaySource = new TaskCompletionSource<Unit>();
                _delayTaskSource = delaySource;
                try
                {
                    await delaySource.Task;
                }
                catch (OperationCanceledException e)
                {
                    return null;
                }
                finally
                {
                    // The field is cleared only if no newer open has replaced the source in the
                    // meantime.
                    if (_delayTaskSource == delaySource)
                        _delayTaskSource = null;
                }
            }

            //本地游戏不会中断，延迟等待期间，手动退出该游戏
            if (CurrentJumpGameEvent.GameHyperlink != hyperlink || CurrentJumpGameEvent.Status != DoStatus.Todo)
                return null;

            // Server games get the resolved server and a from-game-replay flag, which defaults to
            // false when the link lacks it.
            if (GameLoader.IsServerGame(hyperlink.gameType))
            {
                _gameLoader.EnterServerGame(server, cljLink?.Get(Clj.Keyword("from-game-replay")).CastBool() ?? false);
            }
            else
            {
                _gameLoader.EnterLocalGame(hyperlink.gameType);
            }

            // Done is recorded, and the friend-game report sent, only if no other open replaced
            // the event while the game was being entered.
            if (CurrentJumpGameEvent.GameHyperlink == hyperlink)
            {
                CurrentJumpGameEvent = new JumpGameEvent(hyperlink, DoStatus.Done);

                ReportFriendGame(hyperlink);
            }

            return hyperlink;
        }

        private void SetNeedDelayGameJump()
        {
            _needDelayGameJump = true;
        }

        /// <summary>
        /// Clears the flag so later opens jump at once, and releases a waiting open, if any, by
        /// completing its source.
        /// </summary>
        private void AllowGameJump()
        {
            _needDelayGameJump = false;
            _delayTaskSource?.SetResult(Unit.Default);
            _delayTaskSource = null;
        }

        private void ReceiveExitGameServerTopic(ExitGameServerTopic topic)
        {
            // An exit that will reconnect keeps the delay in place.
            if (topic.NeedReconnectGameServer) return;
            AllowGameJump();
        }

        private void ReportFriendGame(GameHyperlink hyperlink)
        {
            if (hyperlink.serverTable == null) return;
            var topics = App.Topics;
            var gdc = App.database;
            const int clickId = 1300;
            // The EDN map carries the statistic id, game type, server name, expiry, expiry tip
            // (empty when null), and the table number and max round.
            var clickEdn = new RawEdnKeyValues(new List<Tuple<Edn, Edn>>
            {
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("event/statistic-id"), Edn.NewEString("friend-game")),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("game/type"), EdnHelper.ParseKw(hyperlink.gameType.GetBindName())),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("server/name"), Edn.NewEString(hyperlink.serverName)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("hyperlink/expired-at"), Edn.NewEInteger(hyperlink.expiredAt)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("hyperlink/expired-tip"), Edn.NewEString(hyperlink.expiredTip ?? "")),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("server/table"), Edn.MapOf(
                    new Tuple<Edn, Edn>(EdnHelper.ParseKw("table/no"), Edn.NewEString(hyperlink.serverTable.number)),
                    new Tuple<Edn, Edn>(EdnHelper.ParseKw("table/max-round"), Edn.NewEInteger(hyperlink.serverTable.maxRound))
                ))
            });
            topics.Publish(gdc.BuildActionClickTopic((ActionTopic.ClickId) clickId, clickEdn));
        }
    }
}
