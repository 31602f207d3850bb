/*
 * Runs the game-record flow against the app's shared App.database and App.dataUpdater. A
 * GameRecorder reads lines from a hall DispatchMessage and Save writes a record file;
 * LoadLocalRecord lists it and LoadRecordContent reads it back. A GameRecordPlayer then replays it
 * into a GameRecordHallComm dispatcher, stepped frame by frame. Record tests run inside AsUser,
 * which logs in a fresh user and then deletes that user's record folder, so no test sees another's
 * files. Other tests check GameRecordData's big-win and new-game rules, share-link round trips,
 * the QR share opener, entrance field readers and the balance panel's flag views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Common;
using Components;
using Components.GameEntrance;
using Components.GameRecord;
using Components.PerspectiveBalance;
using Components.Share;
using Components.UniShare;
using GameBase;
using Home;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Support.Tests.UnityTestHost;

namespace Support.Tests
{
    /// <summary>
    /// A finished game's record as the room keeps it (GameRecorder over the hall dispatcher, saved by the data updater),
    /// listed from the record folder, read back and replayed; the balance flags of the results panel; the share links
    /// and share content built for a result; the entrance's reading of a game field.
    /// </summary>
    [Collection("Unity engine")]
    public class RecordTests
    {
        /// <summary>
        /// A fixed base time, in ticks, for the hall lines, so message times are the same on every
        /// run.
        /// </summary>
        static readonly long T0 = new DateTime(2026, 6, 1, 12, 0, 0).Ticks;

        /// <summary>
        /// Runs once, before the first test of the class.
        /// </summary>
        static RecordTests()
        {
            // Shared setup from AppCoreTests, then the Clojure runtime that field reading and
            // style parsing use.
            AppCoreTests.RegisterGameConfig();
            Clj.Boot(Clj.Mode._JIT);
            // The database App.CreateSubmodules hands the updater (its Init also starts network syncs, left out here).
            typeof(Components.DataCenter.DataBaseUpdater).GetField("DB", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(App.dataUpdater, App.database);
            // The frame loop the replay runs on, started off the test threads.
            UnityTestHost.StartEngine();
        }

        /// <summary>The hall's dispatcher holding the server's lines not yet handled, one a second from T0.</summary>
        static DispatchMessage Hall(params string[][] lines)
        {
            // Line i is stamped T0 plus i seconds; with three lines the last is at T0 + 2 s, which
            // is where the 2-second replay length comes from.
            var hall = new DispatchMessage();
            for (var i = 0; i < lines.Length; i++) hall.pushMessage(lines[i].ToList(), T0 + i * TimeSpan.TicksPerSecond);
            return hall;
        }
        /// <summary>
        /// Blocks on the async load, so a failed read throws here.
        /// </summary>
        static GameRecord Read(GameRecordData data) => App.dataUpdater.LoadRecordContent(data).Result;

        /// <summary>A user of its own for each test, logged in while the body runs; its record folders go afterwards.</summary>
        static void AsUser(Action<string> body)
        {
            // "rec" plus eight hex digits of a new GUID.
            var user = "rec" + Guid.NewGuid().ToString("N").Substring(0, 8);
            App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5(user, null));
            try { body(user); }
            finally
            {
                // Logs out and removes the folder in finally, so a failed assertion still leaves
                // nothing behind.
                App.database.SetLoginInfo(default);
                var dir = Path.Combine(Application.persistentDataPath, "game record", user);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        /// <summary>The recorder as RoomControllerAdapterBase runs it: created on hall login over the hall's dispatcher.</summary>
        static GameRecorder Recorder(string user, DispatchMessage dispatcher, bool autoSave = false)
        {
            // Multiply 100 and "Low field" come back as the listed record's Multiply and
            // ServerName.
            var recorder = GameRecorder.Create(user, "3DPDK", RoomType.NORMAL, "Low field", 100, null, dispatcher);
            // With AutoSave off, the test decides when Save runs.
            recorder.AutoSave = autoSave;
            // Room "room7" and seat 1 are read back from the record and used by the replay.
            recorder.SetRoomSeat("room7", 1);
            recorder.SetCharacter(new TCharacterBase { m_Name = user });
            return recorder;
        }

        static List<GameRecordData> Recent(string user)
        {
            // Reloads the user's record folder into App.database before returning its Recent list,
            // so files written or changed on disk are seen.
            App.dataUpdater.LoadLocalRecord(RecordType.Recent);
            return App.database.GameRecord[user][RecordType.Recent];
        }

        [Fact]
        public void ARoundIsRecordedFromTheHallSavedListedReadBackAndReplayedInOrder()
        {
            AsUser(user =>
            {
                // Three lines, at 0, 1 and 2 seconds.
                var recorder = Recorder(user, Hall(new[] { "<sg_Begin_Play>", "deal" }, new[] { "<sg_Play>", "3c" }, new[] { "<sg_Win_Balance>", "+500" }));
                recorder.Start();
                // 500 becomes the listed record's Score.
                recorder.SetGameResult(500);
                var saved = recorder.Save();
                recorder.Clear();

                // Exactly one file is listed for the fresh user.
                var listed = Assert.Single(Recent(user));
                Assert.Equal((saved.FilePath, 500L, 100L, "Low field", "3DPDK"), (listed.FilePath, listed.Score, listed.Multiply, listed.ServerName, listed.GameSign));
                var record = Read(listed);
                Assert.Equal(("room7", 1, user), (record.RoomName, record.SeatIndex, record.Character.m_Name));
                // Data[0] of each message is its header line, kept in hall order.
                Assert.Equal(new[] { "<sg_Begin_Play>", "<sg_Play>", "<sg_Win_Balance>" }, record.Messages.Select(m => m.Data[0]));

                // The replay's hall is made from the record: its user, character and room; the player hands each line
                // to the hall's dispatcher when its time comes.
                var hallComm = new GameRecordHallComm(new TGameServerBase(), record);
                // Entering the room fills the replay hall's data from the record, as the next
                // assertions check.
                hallComm.EnterRoom(record.RoomName, record.SeatIndex);
                Assert.Equal((user, "room7", 1), (hallComm.refDataBase.getSelfName(), hallComm.refDataBase.m_JoinedRoom.roomName, hallComm.refDataBase.m_JoinedRoom.seatIdx));
                Assert.NotNull(hallComm.refDataBase.m_UserList.findByName(user));
                var go = new GameObject("replay");
                // Reuses the GameRecordPlayer instance if one exists, else adds one to a new
                // GameObject.
                var player = GameRecordPlayer.Instance ?? go.AddComponent<GameRecordPlayer>();
                var room = hallComm.dispatcher;
                player.SetRecord(record, listed);
                player.SetDispatcher(room);
                player.Play();
                // The length is the span from the first line to the last: 2 s.
                Assert.Equal(2f, player.TimeLengthSeconds, 3);
                // After one frame only the line at time 0 has been handed over.
                Engine.Step();
                Assert.Equal(new[] { "<sg_Begin_Play>" }, room.getCachedMessage().Select(d => d.data[0]));
                // Steps until the player stops, capped at 200 frames so a stalled replay cannot
                // hang the test.
                for (var i = 0; i < 200 && player.Running; i++) Engine.Step();
                // The dispatcher keeps every handed line, so all three payloads are seen in order.
                Assert.Equal(new[] { "deal", "3c", "+500" }, room.getCachedMessage().Select(d => d.data[1]));
                UnityEngine.Object.Destroy(go);
            });
        }

        [Fact]
        public void TheRecorderKeepsOnlyAStartedRoundDropsIgnoredLinesAndTakesItsSeatsStyles()
        {
            AsUser(user =>
            {
                // Idle traffic is never saved.
                var quiet = Recorder(user, Hall(new[] { "<sg_Chat>", "hi" }));
                // Only a chat line and no begin-play line, so there is no round to save.
                quiet.Start();
                Assert.Null(quiet.Save());

                // With AutoSave, the end of a round saves it and starts the next one empty.
                var recorder = Recorder(user, Hall(new[] { "<sg_Begin_Play>", "deal" }, new[] { "<sg_Heart>" }, new[] { "<sg_New_Game_Sub_End_Sync>",
                    "{:styles [[{:style \"pdk/spring\" :text \"Other\" :weight 1}] [{:style \"pdk/big-win\" :text \"Mine\" :weight 3}]] :sub-game-index 2}" },
                    new[] { "<sg_Win_Balance>", "+500" }, new[] { "<sg_Play>", "next round" }), autoSave: true);
                // Added before Start, so the heartbeat line is dropped as it is read.
                recorder.IgnoreHeaders.Add("<sg_Heart>");
                recorder.Start();
                Assert.False(recorder.IsDirty);

                var listed = Assert.Single(Recent(user));
                // The styles vector holds one list per seat; only this recorder's seat 1 entry,
                // "Mine", is kept, and sub-game index 2 goes into the header.
                var style = Assert.Single(listed.Styles);
                Assert.Equal((recorder.LastSaveRec.FilePath, "pdk/big-win", "Mine", 3, 2), (listed.FilePath, style.Style, style.Text, style.Weight, listed.Header.SubGameIndex));
                // The heartbeat and the next round's line are not in the saved round.
                Assert.Equal(new[] { "<sg_Begin_Play>", "<sg_New_Game_Sub_End_Sync>", "<sg_Win_Balance>" }, Read(listed).Messages.Select(m => m.Data[0]));
            });
        }

        [Fact]
        public void RecordFilesAreCheckedByDigestAndOlderLayoutsAndServerVideosStillRead()
        {
            AsUser(user =>
            {
                // The "temp" folder SaveLocalTempRecord writes into; the old-layout file is placed
                // beside its files.
                var dir = Path.Combine(Application.persistentDataPath, "game record", user, "temp");
                // Builds a complete record that differs only in save time and its single header
                // line.
                GameRecord Round(DateTime at, string line) => new GameRecord
                {
                    Header = new GameRecordHeader { UserName = user, AppVersion = "2.3.0", GameVersion = "1.4.0", SaveTime = at, GameSign = "3DPDK", ServerName = "Low field", Multiply = 100, Score = -20 },
                    RoomName = "room3", SeatIndex = 2, Messages = new List<Message> { new() { TimeTicks = T0, Data = new List<string> { line } } },
                    UserMessages = new List<Message>(), Character = new CharacterSnapshot { m_Name = user, m_Avatar = new Components.Avatar.AvatarItemSet() },
                };
                App.dataUpdater.SaveLocalTempRecord(Round(new DateTime(2026, 6, 1, 10, 0, 0), "<sg_Kept>"));
                var broken = App.dataUpdater.SaveLocalTempRecord(Round(new DateTime(2026, 6, 1, 11, 0, 0), "<sg_Broken>"));
                var bytes = File.ReadAllBytes(broken.FilePath);
                // XOR changes the file's last byte, so its content no longer matches what was
                // saved.
                bytes[^1] ^= 0x55;
                File.WriteAllBytes(broken.FilePath, bytes);

                // A first-version file (serializer id 1) beside them.
                var old = Round(new DateTime(2025, 1, 1, 9, 0, 0), "<sg_Old>");
                using (var data = new MemoryStream())
                {
                    new BinarySerializer().Serialize(old, data);
                    var digest = SHA1.HashData(data.ToArray());
                    // Layout: serializer id 1, the digest length (20 for SHA-1), the SHA-1 of the
                    // serialized body, then the body.
                    File.WriteAllBytes(Path.Combine(dir, "old.rec"), new byte[] { 1, (byte)digest.Length }.Concat(digest).Concat(data.ToArray()).ToArray());
                }

                var listed = Recent(user);
                // The corrupted file is not listed; the kept and old-layout files are, sorted here
                // for a stable comparison.
                Assert.Equal(new[] { "<sg_Kept>", "<sg_Old>" }, listed.Select(d => Read(d).Messages.Single().Data[0]).OrderBy(s => s));
                var oldRecord = Read(listed.Single(d => d.FilePath.EndsWith("old.rec")));
                Assert.Equal(("room3", 2, -20L), (oldRecord.RoomName, oldRecord.SeatIndex, oldRecord.Header.Score));

                // A server's new-game video is written to a record file of its own and read back as its game log.
                var video = new GameRecordData
                {
                    Type = RecordType.Recent,
                    Upload = new RecordData { gameId = "g-77", recordType = RecordDataType.NewGameVideo, _videoData = "[:deal :play]" },
                    Header = new GameRecordHeader { UserName = user, AppVersion = "4.140", GameVersion = "", SaveTime = new DateTime(2026, 6, 2), GameSign = "3DPDK", ServerName = "Low field", NewGameId = "g-77" },
                };
                var game = Read(video);
                // The video text becomes gameLogs and the record counts as a new game.
                Assert.Equal(("[:deal :play]", true), (game.gameLogs, game.IsNewGame));
                // After the read, the listing holds it under the file path the read gave it.
                Assert.Contains(Recent(user), d => d.NewGameId == "g-77" && d.FilePath == video.FilePath);
            });
        }

        [Fact]
        public void BigWinFollowsTheGamesThresholdForOldRecordsAndTheServersStylesForNewOnes()
        {
            // Every record here has multiply 10; only version, time, score, styles and upload
            // vary.
            GameRecordData Data(string appVersion, DateTime at, long score, RecordStyle[] styles = null, RecordData upload = null) => new()
            {
                Upload = upload,
                Header = new GameRecordHeader { AppVersion = appVersion, SaveTime = at, GameSign = "3DPDK", Multiply = 10, Score = score, Styles = styles, ServerName = "s" },
            };
            var old = new DateTime(2025, 3, 1);
            var recent = new DateTime(2026, 3, 1);
            // 3DPDK's bar is 64 bets, a tenth below: a score of 639 at bet 10 is a big win, 638 is not.
            Assert.Equal((true, false, false), (Data("4.140", old, 639).IsBigWin, Data("4.140", old, 638).IsBigWin, Data("4.137", recent, 638).IsBigWin));
            // For these newer records the styles decide: a big-win style makes even score 0 a big
            // win, and without one, 10000 is not.
            var styles = new[] { new RecordStyle { Style = "pdk/big-win" }, new RecordStyle { Style = "pdk/spring" } };
            Assert.Equal((true, false), (Data("4.138", recent, 0, styles).IsBigWin, Data("4.138", recent, 10_000, new[] { styles[1] }).IsBigWin));
            // StylesExceptBigWin drops only the big-win style.
            Assert.Equal(new[] { "pdk/spring" }, Data("4.138", recent, 0, styles).StylesExceptBigWin.Select(s => s.Style));
            // Without styles in the header, the upload's styles stand.
            Assert.True(Data("4.138", recent, 0, null, new RecordData { styles = styles }).IsBigWin);

            // A new game is one with a game id whose upload, if any, is a new-game video.
            Assert.True(new GameRecordData { Header = new GameRecordHeader { NewGameId = "g1" } }.IsNewGame);
            // An upload with a game id but of the plain video type is not a new game.
            Assert.False(new GameRecordData { Upload = new RecordData { gameId = "g1", recordType = RecordDataType.GameVideo } }.IsNewGame);
            // A ".srec" file name gives its stem as the upload id; a ".rec" file has none.
            Assert.Equal(("up-9", null), (new GameRecordData { FilePath = "/x/up-9.srec" }.UploadId, new GameRecordData { FilePath = "/x/up-9.rec" }.UploadId));
        }

        [Fact]
        public void SharedPropAndSeedLinksReadBackAsTheirHyperlinks()
        {
            AsUser(user =>
            {
                // A prop URL built for a sharer parses back to its link type, sharer and prop id.
                var prop = ShareController.ParseHyperlinkFromQRCode(ShareController.GetSharePropUrl("p42", user));
                Assert.Equal(("prop-share", user, "p42"), (prop.LinkType, prop.Sharer, Assert.IsType<PropHyperlink>(prop.Hyperlink).newPropId));
                var seed = ShareController.ParseHyperlinkFromQRCode(ShareController.GetShareSeedUrl("s7", user));
                Assert.Equal("s7", Assert.IsType<SeedHyperlink>(seed.Hyperlink).newSeedId);

                // A record's link names its game and record but is no share hyperlink; nor is a link without its id.
                var recordUrl = ShareSDKWrapper.buildShareRecordUrl("r9", user, "3DPDK");
                // The record URL carries its record id, sharer and short game name.
                Assert.Contains("rid=r9&sharer=" + user + "&game=pdk", recordUrl);
                // Parsing returns null for a record URL, even though it is well formed.
                Assert.Null(ShareController.ParseHyperlinkFromQRCode(recordUrl));
                // A prop link without its id parses, but carries no hyperlink.
                Assert.Null(ShareController.ParseHyperlinkFromQRCode("https://open.game.example/s?link-type=prop").Hyperlink);
                // Text that is no URL parses to null.
                Assert.Null(ShareController.ParseHyperlinkFromQRCode("not a link"));
            });
        }

        [Fact]
        public void AWebpageSharedToTheQrChannelIsShownAsItsFilledLinkAndOtherContentFailsThere()
        {
            if (Resources.Load<TextAsset>("AppLogoThumb.png") == null) Resources.Register("AppLogoThumb.png", new TextAsset("logo"));
            var shown = new List<ShareWithQRCodeViewModel>();
            // Collects each published QR view model; the subscription is disposed when the test
            // ends.
            using var sub = App.viewModelPubsub.Subscribe<ShareWithQRCodeViewModel>(m => { lock (shown) shown.Add(m); });
            var opener = new ShareHyperlinkOpener(null, null);
            // Only the content type differs between the two links; {sharer} in the webpage is
            // filled with the logged-in user.
            ShareHyperlink Link(ShareHyperlink.ShareContentType type) => new()
            {
                Channel = ShareHyperlink.ShareChannel.QRCode,
                Content = new ShareHyperlink.ShareContent { type = type, title = "Win", desc = "Scan me", text = "t", webpage = "https://open.game.example/w?sharer={sharer}&game=pdk" },
            };
            AsUser(user =>
            {
                // Waits up to five seconds; a webpage on the QR channel shows its description as
                // tips and the filled link as the code.
                Assert.True(opener.OpenAsync(Link(ShareHyperlink.ShareContentType.Webpage)).Wait(5000));
                var model = Assert.Single(shown);
                Assert.Equal((true, "Scan me", "https://open.game.example/w?sharer=" + user + "&game=pdk"), (model.IsShow, model.Tips, model.QRCodeToShare));

                // Text content publishes no further model, so the list still holds one.
                Assert.True(opener.OpenAsync(Link(ShareHyperlink.ShareContentType.Text)).Wait(5000));
                Assert.Single(shown);
            });
        }

        [Fact]
        public void AnEntranceFieldIsReadFromNewOrOldDataAndItsWuxingBoundsCountInBets()
        {
            // New-style :field/ keys: the bounds are bets times the bet count, 20 × 100 = 2000 and
            // 50 × 100 = 5000; :server/name is ignored beside :field/name.
            var field = Clj.Read("{:field/id \"f1\" :field/name \"Low\" :field/game-type :pdk :field/bet-count 100 :field/enter-limit 20 :field/enter-upper 50 :field/global-queue? true :server/name \"ignored\"}");
            Assert.Equal(("Low", "Low", "pdk", 2000L, 5000L, true), (field.GetFieldName(), field.GetFieldEntranceName(), field.GetFieldGameType().Name, field.GetFieldMinWuxing(), field.GetFieldMaxWuxing(), field.CanFieldGlobalQueue()));
            var old = Clj.Read("{:server/name \"Old\" :server/bet-count 10 :server/enter-room-limit 5 :server/enter-room-upper 800 :server/address \"h\" :server/port 9 :server/max-player 4}");
            // Old :server/ keys: the lower bound is 5 × 10 = 50, while the upper bound reads as
            // the plain 800.
            Assert.Equal(("Old", 50L, 800L, 4L, false), (old.GetFieldName(), old.GetFieldMinWuxing(), old.GetFieldMaxWuxing(), old.GetFieldPlayerMax(), old.CanFieldGlobalQueue()));

            // The bounds themselves pass; a field without them is open to all.
            Assert.Equal((false, true, false, true), (2000L.IsHitMin(2000), 2000L.IsHitMin(1999), 5000L.IsHitMax(5000), 5000L.IsHitMax(5001)));
            var open = Clj.Read("{:server/bet-count 10}");
            // Without bounds, neither 0 nor long.MaxValue hits.
            Assert.Equal((false, false), (open.GetFieldMinWuxing().IsHitMin(0), open.GetFieldMaxWuxing().IsHitMax(long.MaxValue)));

            // Fields are the same by id when both have one, else by host and port.
            Assert.Equal((true, false), (field.IsSameField(Clj.Read("{:field/id \"f1\" :field/name \"Other\"}")), field.IsSameField(Clj.Read("{:field/id \"f2\"}"))));
            // Same host and port make the same field; another port does not.
            Assert.Equal((true, false), (old.IsSameField(Clj.Read("{:server/address \"h\" :server/port 9}")), old.IsSameField(Clj.Read("{:server/address \"h\" :server/port 8}"))));
        }

        [Fact]
        public void ABalanceRowShowsOnlyItsFlagsWithSignedNumbersAndPicksToggledFlagsByNumber()
        {
            var root = new GameObject("flags");
            var number = new GameObject("num").AddComponent<Text>();
            var toggles = Enumerable.Range(0, 3).Select(i => new GameObject("t" + i)).ToArray();
            // Set, from UnityTestHost, fills the view's private fields.
            PlayerFlagDataView View(PlayerFlag flag, Text text = null, GameObject[] toggled = null)
            {
                var view = new GameObject(flag.ToString()).AddComponent<PlayerFlagDataView>();
                view.flag = flag;
                Set(view, "numText", text);
                Set(view, "toggleGameObjects", toggled ?? Array.Empty<GameObject>());
                return view;
            }
            // BigWin shows no number, Piao writes to a Text, and Bird1Hit switches three toggles.
            var (bigWin, piao, birds) = (View(PlayerFlag.BigWin), View(PlayerFlag.Piao, number), View(PlayerFlag.Bird1Hit, null, toggles));
            var manager = root.AddComponent<PlayerFlagDataViewManager>();
            Set(manager, "flagViews", new List<PlayerFlagDataView> { bigWin, piao, birds });
            (bool, bool, bool) Shown() => (bigWin.gameObject.activeSelf, piao.gameObject.activeSelf, birds.gameObject.activeSelf);

            // Listed flags' views are activated and the others deactivated; Piao 5 is written
            // "+5".
            manager.Show(new List<PlayerFlagData> { new(PlayerFlag.BigWin), new(PlayerFlag.Piao, 5) });
            Assert.Equal(((true, true, false), "+5"), (Shown(), number.text));

            // The next round's flags replace the last round's.
            manager.Show(new List<PlayerFlagData> { new(PlayerFlag.Piao, -3), new(PlayerFlag.Bird1Hit, 2) });
            // BigWin, not listed this time, is hidden; -3 keeps its sign.
            Assert.Equal(((false, true, true), "-3"), (Shown(), number.text));
            // Bird1Hit's number 2 turns on only the toggle at index 2.
            Assert.Equal(new[] { false, false, true }, toggles.Select(t => t.activeSelf));

            // A flag that no view shows is skipped and the flags after it are still shown.
            manager.Show(new List<PlayerFlagData> { new(PlayerFlag.Null), new(PlayerFlag.BigWin) });
            // The Null flag has no view, yet BigWin after it is still shown.
            Assert.Equal((true, false, false), Shown());
            foreach (var view in new Component[] { bigWin, piao, birds }) UnityEngine.Object.Destroy(view.gameObject);
            UnityEngine.Object.Destroy(root);
        }
    }
}
