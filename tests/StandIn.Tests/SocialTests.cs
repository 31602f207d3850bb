using System.Collections.Generic;
using System.Linq;
using Components;
using Components.RankBoard;
using Components.ServerEvent;
using Components.Topic;
using GameBase;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UniRx;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// Friends, letters, server events and tasks as the app does them against the stand-in: a user's login opens the
    /// events websocket (or the SSE stream, as the cached comm config says), what one user sends another through the
    /// client event collector reaches the other's event handlers, a friend's profile and place are fetched, and the task
    /// queries fill the task list.
    /// </summary>
    [Collection("App over the stand-in")]
    public class SocialTests
    {
        readonly AppOverStandIn app;

        public SocialTests(AppOverStandIn app)
        {
            this.app = app;
        }

        /// <summary>Logs in through the app's own auth step, making the account first, and ends the login.</summary>
        void LogIn(string name)
        {
            Assert.True(app.Until(() => App.CljSystem?.Inited == true && App.GlobalSceneCtrler != null, 3000));
            app.Server.Store.Register(name, TLoginInfo.CalPasswordMD5("pw"));
            string before = App.database.LoginUser.userName;
            // A login the app starts meanwhile for another user (its saved one) cancels this one, which then gives null.
            for (int i = 0; i < 3 && App.database.LoginUser.userName != name; i++)
            {
                var login = App.dataUpdater.AuthUserAsync(TLoginInfo.BuildWithPwd(name, "pw"));
                Assert.True(app.Until(() => login.IsCompleted));
            }
            var token = App.dataUpdater.GetUserTokenAsync();
            Assert.True(app.Until(() => token.IsCompleted));
            Assert.Equal(name, app.Server.Store.UserOf(token.Result));
            // The login's end, as SyncDataAfterAuthApp publishes it once the user's data and the lobby's are in: it opens
            // the user's events stream or websocket.
            App.Topics.Publish(new LoginSuccessTopic(before, name));
        }

        /// <summary>Logs in on Home's login form, as a user does, so that the user's own data is synced first.</summary>
        void LogInOnTheForm(string name)
        {
            Components.Login.LoginView.Model form = null;
            using var views = App.viewModelPubsub.Subscribe<Components.Login.LoginView.Model>(m => form = m);
            Components.HomeScene.HomeSceneController Home() => App.controllerHub.GetSceneController(SceneType.Home) as Components.HomeScene.HomeSceneController;
            Assert.True(app.Until(() => Home()?.loginCtrler != null, 3000));
            var done = false;
            using var logins = App.Topics.Subscribe<LoginSuccessTopic>(t => done |= t.NewUsername == name);
            Home().loginCtrler.ShowLogin(name);
            Assert.True(app.Until(() => form?.onLogin != null));
            form.onLogin(name, "pw", "");
            Assert.True(app.Until(() => done, 1800));
        }

        [Fact]
        public void ALetterOneUserSendsReachesTheOthersHandlersWhenTheyLogIn()
        {
            app.Server.Store.Register("letter-to", TLoginInfo.CalPasswordMD5("pw"));
            LogIn("letter-from");
            var sent = ClientSendEventComm.SendLetterEvent("letter-to", "letter-from", "hello").ToTask();
            Assert.True(app.Until(() => sent.IsCompleted));
            Assert.True(sent.Result.result);

            var received = new List<ServerEventData>();
            using (App.Topics.Subscribe<ReceivedServerEventTopic>(t => received.Add(t.RawServerEventData)))
            {
                LogInOnTheForm("letter-to");
                Assert.True(app.Until(() => received.Count > 0));
            }
            Assert.Equal("letter-from", Assert.IsType<UserHyperlink>(received[0].From).username);
            OpenLetter("letter-from", "hello");
            // The sender's data, as the event's sync of its From link fetches it (ServerEventHandlerComm.SyncEventData).
            var sender = App.dataUpdater.SyncUserInfoAsync("letter-from");
            Assert.True(app.Until(() => sender.IsCompleted));
            Assert.Equal("letter-from", sender.Result.userName);
        }

        /// <summary>Taps the receive button of the sender's letter notice, sees the letter, and closes it (an open letter holds back the next).</summary>
        void OpenLetter(string from, string text)
        {
            UnityEngine.UI.Text receive = null;
            Assert.True(app.Until(() => (receive = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().FirstOrDefault(t => t.text == "接收"
                && t.GetComponentInParent<Components.ServerEvent.View.DirectEventView>()?.GetComponentsInChildren<UnityEngine.UI.Text>().Any(n => n.text == from) == true)) != null), "the letter's notice has no receive button");
            receive.GetComponentInParent<Components.UI.FlagView>().btn.onClick.Invoke();
            var letter = UnityEngine.Object.FindObjectsOfType<Components.Prop.View.LetterReceiveView>(true).Single();
            Assert.True(app.Until(() => letter.gameObject.activeInHierarchy && letter.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == text)), "the letter is not shown");
            letter.transform.Find("BtnConfirm").GetComponent<Components.UI.FlagView>().btn.onClick.Invoke();
            Assert.True(app.Until(() => !letter.gameObject.activeInHierarchy));
        }

        [Fact]
        public void AUserWithAChatRightWritesAFriendALetterFromTheChatEntry()
        {
            app.Server.Store.Register("chat-to", TLoginInfo.CalPasswordMD5("pw"));
            app.Server.Store.Register("chat-from", TLoginInfo.CalPasswordMD5("pw")).Friends.Add("chat-to");
            Server.Accounts.GiveItem("chat-from", @"{""reward/store"":{""store/type"":""store.type/chat-right"",""store/id"":""chat""}}");
            LogInOnTheForm("chat-from");
            var entry = UnityEngine.Object.FindObjectsOfType<Components.GlobalScene.FriendChatEntryView>(true).Single();
            Assert.True(app.Until(() => entry.gameObject.activeInHierarchy), "the chat entry is hidden");
            entry.transform.Find("entryButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var list = UnityEngine.Object.FindObjectsOfType<Components.UI.PlayerList.SelectPlayerModelingView>(true).Single();
            Assert.True(app.Until(() => list.gameObject.activeInHierarchy), "the friend selection is not shown");
            Components.UI.PlayerList.PlayerListItemView friend = null;
            Assert.True(app.Until(() => (friend = list.GetComponentsInChildren<Components.UI.PlayerList.PlayerListItemView>().FirstOrDefault()) != null));
            friend.transform.Find("buttonOnClick").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var send = UnityEngine.Object.FindObjectsOfType<Components.Prop.View.LetterSendView>(true).Single();
            Assert.True(app.Until(() => send.gameObject.activeInHierarchy), "the letter is not opened");
            var input = send.GetComponentInChildren<UnityEngine.UI.InputField>();
            input.text = "hi there";
            input.onEndEdit.Invoke(input.text);
            var received = new List<ServerEventData>();
            using (App.Topics.Subscribe<ReceivedServerEventTopic>(t => received.Add(t.RawServerEventData)))
            {
                send.transform.Find("BtnSend").GetComponent<Components.UI.FlagView>().btn.onClick.Invoke();
                Assert.True(app.Until(() => !send.gameObject.activeInHierarchy), "the letter is not sent");
                LogInOnTheForm("chat-to");
                Assert.True(app.Until(() => received.Count > 0));
            }
            // The friend gets it as the letter test's letter, which opens from its notice.
            Assert.Equal("chat-from", Assert.IsType<UserHyperlink>(received[0].From).username);
        }

        [Fact]
        public void AnEventPushedOnTheEventsStreamReachesItsHandler()
        {
            // The comm config a server event left in the cache: events come over SSE, and no websocket opens.
            System.IO.File.WriteAllText(CacheHelper.GetFullPath("_dynamic_config_comm_"), "{:event-protocol \"sse\"}");
            LogIn("pushed-to");
            var events = Server.Events.Of(app.Server);
            Assert.True(app.Until(() => events.Online("pushed-to")));
            var received = new List<ServerEventData>();
            using (App.Topics.Subscribe<ReceivedServerEventTopic>(t => received.Add(t.RawServerEventData)))
            {
                events.Push("pushed-to", "{:event/type :broadcast :event/message \"news\"}");
                Assert.True(app.Until(() => received.Any(e => e.Message == "news")));
            }
            // Back to the websocket for the next login, as a server switches it.
            events.Push("pushed-to", "{:event/version 1 :event/when-received [{:hyperlink/type :hyperlink.type/db :db/update {:dynamic-config {:comm {:event-protocol \"ws\"}}}}]}");
            Assert.True(app.Until(() => ServerEventCommNew.IsEnableWebsocket()));
        }

        [Fact]
        public void AFriendsProfileAndWhereTheyPlayAreFetched()
        {
            app.Server.Store.Register("friend-b", TLoginInfo.CalPasswordMD5("pw")).NickName = "Bea";
            Server.Events.Of(app.Server).Locations["friend-b"] = "{\"game\":\"phz\",\"server\":\"phz-1\"}";
            LogIn("friend-a");
            var synced = App.dataUpdater.SyncUsersInfoAndActivity(new[] { "friend-b" }).ToTask();
            Assert.True(app.Until(() => synced.IsCompleted));
            var friend = App.database.UserInfos["friend-b"];
            Assert.Equal("Bea", friend.UserInfo.nickName);
            Assert.Equal(ServerGameType.PHZ, ((GameHyperlink)friend.LatestActivity.Location).gameType);
        }

        [Fact]
        public void ARecordSavedSendsTheRankChangeWhoseButtonOpensTheBoard()
        {
            LogIn("rank-gil");
            Server.Records.Played("rank-gil", "rank-g", 0, "gd", "[]");
            RankEventViewModel shown = null;
            Match3DBoardViewModel board = null;
            using var events = App.viewModelPubsub.Subscribe<RankEventViewModel>(m => shown = m);
            using var boards = App.viewModelPubsub.Subscribe<Match3DBoardViewModel>(m => board = m);
            _ = Home.GameRecordComm.SaveRecord(new Home.RecordData { gameId = "rank-g", gamePos = 0 }, null).ToTask();
            Assert.True(app.Until(() => shown != null));
            Assert.Equal(((int?)Server.Ranks.Place(app.Server, "rank-gil").rank, (int?)0, "rank-gil"), (shown.rank, shown.lastRank, shown.rankKey));
            shown.onClick();
            Assert.True(app.Until(() => board != null));
            Assert.Contains(board.currentRank.rawData.board.topBoard, r => r.rankKey == "rank-gil");
        }

        [Fact]
        public void TheDaysTasksAreComputedFromTheSignInAndTheRoundsPlayedAndListedAtLogin()
        {
            Server.Records.Played("task-holder", "g-1", 0, "gd", "nil");
            LogIn("task-holder");
            Assert.True(app.Until(() => App.GlobalSceneCtrler.taskListCtrler.TaskCount == 2));
            Assert.Equal(new[] { ("daily-rounds", 1L, 3L), ("daily-sign", 1L, 1L) },
                App.database.TaskProgresses.Values.Select(t => (t.eventAppName, t.taskFinished, t.taskTarget)).OrderBy(t => t.Item1));
        }

        [Fact]
        public void TheFriendDoorOpensTheRingOfTheUsersFriendsWhichStaysOpenOnTheFriendsHome()
        {
            app.Server.Store.Register("ring-b", TLoginInfo.CalPasswordMD5("pw"));
            app.Server.Store.Register("ring-a", TLoginInfo.CalPasswordMD5("pw")).Friends.Add("ring-b");
            // Logged in on Home's login form, as a user reaches the friend door.
            LogInOnTheForm("ring-a");
            var door = UnityEngine.Object.FindObjectsOfType<Components.Friends.FriendDoorView>(true).Single();
            door.GetComponentInChildren<Components.Audio.Gramophones.Scripts.EntityEnterView>(true).GetComponentInChildren<UnityEngine.UI.Button>(true).onClick.Invoke();
            var ring = UnityEngine.Object.FindObjectsOfType<Components.Friends.RingScrollView>(true).Single();
            Assert.True(app.Until(() => ring.gameObject.activeSelf));
            // The door's own cameras are let go after the ring opens; the friend's home keeps the camera on it.
            app.Frames(120);
            Assert.True(ring.gameObject.activeSelf);
            Assert.Equal("ring-b的家", UnityEngine.Object.FindObjectOfType<Components.Friends.FriendTitleView>().GetComponentInChildren<Components.UI.FlagView>().txtInfo.text);
            UnityEngine.Object.FindObjectOfType<Components.Audio.Gramophones.Scripts.FriendReturnView>().GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(app.Until(() => !ring.gameObject.activeSelf));
        }
    }
}
