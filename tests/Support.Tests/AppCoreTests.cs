/*
 * Tests the app's data and update core inside the Unity test host. The static constructor builds
 * one GlobalDataCenter and one DataBaseUpdater for all tests, after booting Clojure and requiring
 * the local prop namespaces. It also records every user-prop, task-progress and update-version
 * topic published on App.Topics, and Seen reads that record back by type. Tests feed parsed server
 * JSON into the updater and read the data center back. Because the data center is shared, tests
 * that read per-user data set their own login first. Other tests cover GameArchive's login file,
 * CacheHelper, the update decisions and the product config asset that RegisterGameConfig
 * registers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Common;
using Components;
using Components.DataCenter;
using Components.Parsers.Json;
using Components.PropSystem;
using Components.ServerEvent;
using Components.Topic;
using Components.Update;
using GameBase;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityEngine;
using Xunit;
using static Support.Tests.UnityTestHost;

namespace Support.Tests
{
    /// <summary>
    /// The app's data and update core: the data center's login and user data as the updater fills it from the
    /// server's answers, the file cache, the update decision and its config request, and the product config.
    /// </summary>
    [Collection("Unity engine")]
    public class AppCoreTests
    {
        /// <summary>
        /// Set once in the static constructor, and shared by every test, which move its login
        /// between users.
        /// </summary>
        static readonly GlobalDataCenter Db;
        static readonly DataBaseUpdater Updater = new DataBaseUpdater();
        /// <summary>
        /// Every add and every read takes the lock, so a topic published while Seen copies the list
        /// can't corrupt it.
        /// </summary>
        static readonly List<object> Published = new();

        static AppCoreTests()
        {
            // The app's prop services below set up the local prop store, once per process: the prop tests' own
            // store comes first, whichever class runs first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PropTests).TypeHandle);
            // The config asset has to exist before anything below reads GameConfig.
            RegisterGameConfig();
            // The prop services the data center holds run the local prop system (nornerio.prop).
            Clj.Boot(Clj.Mode._JIT);
            foreach (var ns in new[] { "nornerio.prop", "nornerio.prop.core", "nornerio.prop.operations", "nornerio.prop.db",
                         "nornerio.prop.effect", "nornerio.prop.effect.impl", "nornerio.prop.utils" })
                Clj.Require(ns);
            // Created only after the boot and requires, since the prop services it gets work
            // through those namespaces.
            Db = new GlobalDataCenter();
            // Init's prop services (its scene-load watch needs the scene config, which no test builds).
            typeof(GlobalDataCenter).GetProperty("PropServices")!.SetValue(Db, new PropServices(Db));
            // As App.CreateSubmodules joins them (its config and pay channel pulls fail: no .example host resolves).
            Updater.Init(Db, App.Topics);
            // Only topics published after these subscriptions are recorded.
            App.Topics.Subscribe<UserPropInfoUpdatedTopic>(t => { lock (Published) Published.Add(t); });
            App.Topics.Subscribe<TaskProgressUpdateTopic>(t => { lock (Published) Published.Add(t); });
            App.Topics.Subscribe<UpdateVersionTopic>(t => { lock (Published) Published.Add(t); });
            UnityTestHost.StartEngine();
        }

        /// <summary>The product config asset: the main product on the official Windows channel, with one game.</summary>
        internal static void RegisterGameConfig()
        {
            // Keeps any asset already loadable under the name, so a later call changes nothing.
            if (Resources.Load<GameConfig>("GameConfig") != null) return;
            var config = ScriptableObject.CreateInstance<GameConfig>();
            var app = new GameConfig.AppConfig { GameSign = "3DHJD", Version = "2.3.0" };
            Set(app, "appDeliveryChannel", AppDeliveryChannel.OfficialWin);
            // Builds one sub config per AppType value, named "Isle" plus the enum's number. Each
            // has one official Windows delivery config whose hotline value is "sub" plus that
            // number, so value 0 gives "Isle0" and "sub0".
            Set(app, "subAppConfigs", Enum.GetValues(typeof(AppType)).Cast<AppType>().Select(t => {
                var sub = new GameConfig.SubAppConfig { appType = t, appName = "Isle" + (int)t };
                Set(sub, "deliveryConfigs", new[] { new AppDeliveryConfig { Channel = AppDeliveryChannel.OfficialWin,
                    CustomConfigs = new[] { new GameConfig.PrivateConfig { name = "hotline", value = "sub" + (int)t } } } });
                return sub;
            }).ToArray());
            Set(config, "appConfig", app);
            // A second game, signed 3DPDK, seats three players and carries bots=true in its
            // private config.
            var pdk = new GameConfig.ConfigItem { GameSign = "3DPDK", Version = "1.4.0", RoomPlayerCount = 3,
                privateConfig = new List<GameConfig.PrivateConfig> { new() { name = "bots", value = "true" } } };
            Set(config, "Item", new List<GameConfig.ConfigItem> { pdk });
            // Registered under the same name the early check loads.
            Resources.Register("GameConfig", config);
        }

        /// <summary>
        /// Copies the matches while holding the lock, so callers get a snapshot that later topics
        /// don't change.
        /// </summary>
        static T[] Seen<T>() { lock (Published) return Published.OfType<T>().ToArray(); }

        /// <summary>
        /// Parses the server's JSON, whose keys are namespaced, such as user/name.
        /// </summary>
        static UserPropInfo FromServer(string json) => JsonSmartParser.Parse<UserPropInfo>(json);

        [Fact]
        public void LoginSetsTheCurrentUserAndTheUserDataTheServerSendsIsKeptPerUser()
        {
            // The user name is stored lower-cased: "Ann" becomes "ann".
            Db.SetLoginInfo(TLoginInfo.BuildWithPwd("Ann", "Secret"));
            Assert.Equal("ann", Db.CurrentUsername);
            // The password goes to the auth server as the lower-case MD5 of the lower-cased password.
            var md5 = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes("secret"))).ToLower();
            Assert.Equal(md5, Db.LoginUser.PasswordMD5);
            Assert.Null(Db.UserData);
            // Nothing is held for the user yet, so the user's link misses.
            Assert.False(Updater.HitInDatabase(new UserHyperlink { username = "ann" }));

            var first = FromServer(@"{""user/name"":""ann"",""user/balance"":120,""user/nick-name"":""Annie""}");
            // The updater hands back the info it was given; the balance becomes Db.Wuxing and
            // nick-name becomes the nick name.
            Assert.Same(first, Updater.UpdateUserPropInfo(first, PropServiceId.Backend));
            Assert.Equal(120, Db.Wuxing);
            Assert.Equal("Annie", Db.UserInfo.nickName);
            Assert.True(Updater.HitInDatabase(new UserHyperlink { username = "ann" }));
            var second = FromServer(@"{""user/name"":""ann"",""user/balance"":80}");
            Updater.UpdateUserPropInfo(second, PropServiceId.Backend);
            Assert.Equal(80, Db.Wuxing);
            // The update's topic carries the info it replaced, so the second update's old info is
            // the first one.
            Assert.Same(first, Seen<UserPropInfoUpdatedTopic>().Last().OldUserInfo);

            // Another login sees its own data; the first user's stays in the table.
            Db.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("Bob", md5));
            // UserData follows the current user, while the UserInfos table, keyed by name, keeps
            // ann's last balance.
            Assert.Null(Db.UserData);
            Assert.Equal(80, Db.UserInfos["ann"].UserInfo.wuxing);
            // Showing one's own page stores no name to show.
            Updater.CurrentShowUserName = "bob";
            Assert.True(Db.IsShowingSelf);
            Updater.CurrentShowUserName = "ann";
            Assert.False(Db.IsShowingSelf);

            // Only the user service's answers with a name are stored, stamped with the prop server's clock.
            Updater.UpdateUserPropInfo(FromServer(@"{""user/name"":""cal"",""user/balance"":5}"), PropServiceId.Local);
            // An answer from the Local service is not stored, and indexing a missing name gives
            // null rather than throwing.
            Assert.Null(Db.UserInfos["cal"]);
            var count = Seen<UserPropInfoUpdatedTopic>().Length;
            // Answers with no name, and a null answer, store nothing and publish no topic.
            Updater.UpdateUserPropInfo(FromServer(@"{""user/balance"":5}"), PropServiceId.Backend);
            Updater.UpdateUserPropInfo(null, PropServiceId.Backend);
            Assert.Equal(count, Seen<UserPropInfoUpdatedTopic>().Length);
            Updater.UpdateUserPropInfo(FromServer(@"{""user/name"":""cal"",""user/balance"":6}"), PropServiceId.Backend);
            // The stored version is a stamp within 5000 of the prop server's clock at the time of
            // the check.
            Assert.InRange(Db.UserInfos["cal"].UserInfoVersion.Value, Db.NowMsInPropSvr - 5000, Db.NowMsInPropSvr);
        }

        [Fact]
        public void ALinkOpensFromTheDataCenterOnlyWhenItsDataIsHeld()
        {
            // A null MD5 is enough here: only the current user name matters.
            Db.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("fay", null));
            var package = new PropPackageHyperlink { propId = "pk-1" };
            Assert.False(Updater.HitInDatabase(package));
            // The package the server sends for the user, written as SyncPropSystems writes it.
            var props = JsonSmartParser.Parse<Property[]>(@"[{""prop/id"":""pk-1"",""prop/status"":""prop.status/ok"",""prop/owner"":{""user/name"":""fay""},
                ""prop/seed"":{""seed/id"":""sd-1""}}, {""prop/id"":""pk-2"",""prop/status"":""prop.status/used"",""prop/owner"":{""user/name"":""fay""}}]");
            // Writes both props; only the one with ok status becomes useable.
            Db.PropServices.Default.WritePropPackageToDB(props);
            // The "pk-" filter ignores props that other tests wrote to the shared data center.
            Assert.Equal(new[] { "pk-1" }, Db.UseableProps.Select(p => p.propId).Where(id => id.StartsWith("pk-")));
            // pk-2 is used but still held, so its link hits.
            Assert.True(Updater.HitInDatabase(new PropHyperlink { propId = "pk-2" }));
            Assert.True(Updater.HitInDatabase(package));
            // A package link with no id also hits once package props are held.
            Assert.True(Updater.HitInDatabase(new PropPackageHyperlink()));
            Assert.False(Updater.HitInDatabase(new PropPackageHyperlink { propId = "pk-none" }));
            Assert.False(Updater.HitInDatabase(new SeedHyperlink { seedId = "sd-none" }));
        }

        [Fact]
        public void TheOperationConfigAndServerEventsTheServerSendsAreKept()
        {
            // The CDN's config as OperationConfig.Pull parses it (the period end is local time).
            var config = JsonSmartParser.Parse<OperationConfig>(@"{""GameRightTransitionalPeriodEnd"":""2023-03-01 08:00:00"",""IAPProductSeedMap"":{""p1"":""s1""}}");
            Assert.Equal("s1", config.IAPProductSeedMap["p1"]);
            Updater.UpdateOperationConfig(config);
            Assert.Same(config, Db.OperationConfig);
            // The expected value is the local time converted to UTC, in milliseconds since the
            // Unix epoch.
            var end = (long)(new DateTime(2023, 3, 1, 8, 0, 0, DateTimeKind.Local).ToUniversalTime() - DateTime.UnixEpoch).TotalMilliseconds;
            Assert.Equal(end, Db.GameRightTransitionalPeriodEnd);
            // An end that can't be parsed leaves the previous value in place.
            Updater.UpdateOperationConfig(new OperationConfig { GameRightTransitionalPeriodEnd = "soon" });
            Assert.Equal(end, Db.GameRightTransitionalPeriodEnd);

            // A replayable event stays for replay until its content or close button is clicked; Close drops it.
            Updater.ClearServerEvents();
            ServerEventData Event(string json) => JsonSmartParser.Parse<ServerEventData>(json);
            var replay = Event(@"{""event/message"":""hi"",""event/show"":{""show/event-replayable"":true}}");
            var once = Event(@"{""event/message"":""once"",""event/show"":{""show/event-replayable"":false}}");
            Updater.UpdateServerEventOperation(replay, EventOperation.Show);
            Updater.UpdateServerEventOperation(once, EventOperation.Show);
            // Only the replayable event is listed for replay.
            Assert.Same(replay, Assert.Single(Updater.GetReplayServerEvents()).data);
            // The key addresses the event in the later calls that take a key.
            var key = Updater.GetEventDataKey(replay);
            Updater.UpdateServerEventOperation(key, EventOperation.ClickContentButton);
            Assert.Empty(Updater.GetReplayServerEvents());
            Updater.UpdateServerEventOperation(replay, EventOperation.Close);
            // Closing by the event's data leaves nothing under its key.
            Assert.Null(Updater.GetEventData(key));
        }

        [Fact]
        public void ATokenAskedForBeforeAnyLoginFailsAndLogsNobodyIn()
        {
            // A fresh pair, never logged in, so the shared one's login can't answer the token
            // request.
            var (db, updater) = (new GlobalDataCenter(), new DataBaseUpdater());
            updater.Init(db, App.Topics);
            Assert.ThrowsAny<Exception>(() => updater.GetUserTokenAsync().GetAwaiter().GetResult());
            Assert.Null(db.CurrentUsername);
        }

        [Fact]
        public void TaskProgressesFromTheServerAreKeptForTheUserLoggedIn()
        {
            Db.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("dee", null));
            // The JSON goes through LitJson first, then through the parser's typed parse; Single
            // requires exactly one progress.
            var task = JsonSmartParser.Parser.Parse<TaskProgressEvent[]>(LitJson.JsonMapper.ToObject(
                @"[{""event/app-name"":""tasks"",""task/prop-id"":""t-1"",""task/target"":5,""task/finished"":2}]")).Single();
            Updater.UpdateSingleTaskProgress(task);
            // Progresses are keyed by app name and prop id.
            Assert.Same(task, Db.TaskProgresses[new TaskProgressEventID("tasks", "t-1")]);
            Assert.False(Seen<TaskProgressUpdateTopic>().Last().IsExpiredByServer);
            Db.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("eli", null));
            // After switching login, the new user sees no progress from the previous one.
            Assert.Empty(Db.TaskProgresses.Values);
            Db.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("dee", null));
            Updater.ExpireSingleTaskProgress(task);
            Assert.Empty(Db.GetTaskProgressesByPropId("t-1"));
            // An expiry publishes a topic with IsExpiredByServer set, while an update publishes
            // one without it.
            Assert.True(Seen<TaskProgressUpdateTopic>().Last().IsExpiredByServer);
        }

        /// <summary>Runs the body on a fresh archive file and puts back the one there was.</summary>
        static void WithNewArchiveFile(Action body)
        {
            // The body and the restore must name the same file, as the tests below do.
            var file = Path.Combine(Application.persistentDataPath, "GameArchive.dat");
            // The old bytes, or null when there was no file to put back.
            var kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try {
                File.Delete(file);
                body();
            } finally {
                // Runs even when the body throws: it restores the old bytes, or deletes whatever
                // the body wrote when there was no old file.
                if (kept != null) File.WriteAllBytes(file, kept); else File.Delete(file);
            }
        }

        [Fact]
        public void TheLoginsAreSavedEncryptedAndReadBackAtTheNextStart() => WithNewArchiveFile(() =>
        {
            var file = Path.Combine(Application.persistentDataPath, "GameArchive.dat");
            var archive = new GameArchive();
            // On a fresh file there is no last login.
            Assert.Null(archive.LastLoginInfo.userName);
            archive.onLogined(TLoginInfo.BuildWithPwdMD5("Gil", "abc"));
            archive.onLogined(TLoginInfo.BuildWithPwdMD5("Hal", "def"));
            // The saved text doesn't contain the lower-cased name in plain form.
            Assert.DoesNotContain("hal", File.ReadAllText(file));
            // Each new GameArchive reads the file, so the checks below see only what was written
            // to it.
            var next = new GameArchive();
            // Names come back lower-cased; the last login is kept apart from the recent accounts,
            // which hold only gil.
            Assert.Equal("hal", next.LastLoginInfo.userName);
            Assert.Equal(new[] { "gil" }, next.RecentAccounts.Select(a => a.userName));
            // A PC build stores no password, so the next start has no user to log in by itself.
            Assert.Null(next.LastLoginInfo.PasswordMD5);
            Assert.False(next.hasValidOnlineUser());
            // Logging gil in again makes gil the last login, so hal moves into the recent
            // accounts.
            next.onLogined(TLoginInfo.BuildWithPwdMD5("gil", null));
            Assert.Equal(new[] { "hal" }, new GameArchive().RecentAccounts.Select(a => a.userName));
            next.deleteRecentAccount(TLoginInfo.BuildWithPwdMD5("hal", null));
            // Deleting hal leaves no recent account.
            Assert.Empty(new GameArchive().RecentAccounts);
        });

        [Fact]
        public void AHighlightTipsShowCountGrowsByOneAShowAndIsReadBackAtTheNextStart() => WithNewArchiveFile(() =>
        {
            var archive = new GameArchive();
            archive.AddHighlightShowTimes("tip-1");
            archive.AddHighlightShowTimes("tip-1");
            // Each add counts one more show, and a new archive reads the same count back from the
            // file.
            Assert.Equal(2, archive.GetHighlightShowTimes("tip-1"));
            Assert.Equal(2, new GameArchive().GetHighlightShowTimes("tip-1"));
        });

        [Fact]
        public void ACachedFileIsReadBackByItsUrlsName()
        {
            // The Guid makes the name unique, so no cache entry for it exists yet.
            var url = $"https://img.example/avatars/{Guid.NewGuid():N}.png?size=64";
            var name = CacheHelper.url2CacheName(url);
            // The name keeps the path's extension, not the query string after it.
            Assert.EndsWith(".png", name);
            // Changing only the query gives another name, so two sizes of the same image don't
            // share a cache entry.
            Assert.NotEqual(name, CacheHelper.url2CacheName(url.Replace("64", "32")));
            Assert.False(CacheHelper.ContainCache(name));
            Assert.Null(CacheHelper.ReadCache(name));
            CacheHelper.WriteCache(new byte[] { 1, 2, 250 }, name);
            Assert.True(CacheHelper.ContainCache(name, "cache"));
            Assert.Equal(new byte[] { 1, 2, 250 }, CacheHelper.ReadCache(name, "cache"));
            // Cached files sit under the persistent data path's cache folder.
            Assert.Equal(Path.Combine(Application.persistentDataPath, "cache", name), CacheHelper.GetFullPath(name));
        }

        [Fact]
        public void TheUpdateConfigDecidesWhetherAndHowTheAppUpdates()
        {
            var (cur, v) = (Configs.AppVersion, new Version(Configs.AppVersion));
            var controller = new UpdateController();
            // Every decision below passes the same fixed flags, so only the pulled config changes.
            UpdateController.StatusType Decide(UpdateConfigData data) => controller.CheckWithPrePulledConfig(data, true, false, true);
            Assert.Equal(UpdateController.StatusType.NoNewVersion, Decide(new UpdateConfigData { version = cur }));
            // A lower major version with minor 9 is still older, so there is nothing to update.
            Assert.Equal(UpdateController.StatusType.NoNewVersion, Decide(new UpdateConfigData { version = $"{v.Major - 1}.9" }));
            // A newer version on Windows with no loader installed is fetched through the browser.
            Assert.Equal(UpdateController.StatusType.ToOpenUrl, Decide(new UpdateConfigData { version = $"{v.Major}.{v.Minor + 1}.0", url = "https://updates.example/pkg/setup.exe" }));

            // Versions compare by number, major.minor.build.
            Assert.Equal(0, UpdateJob.CompareVersion("1.2", "1.2.0"));
            Assert.True(UpdateJob.CompareVersion("1.10.0", "1.9.9") > 0);
            // The app runs 1.2.0 and the config offers 1.3.0. The patch map is looked up by the
            // running version and gives p-120-130.patch, which takes the place of the file name in
            // the full package URL.
            var job = new UpdateJob("1.2.0", new UpdateConfigData {
                version = "1.3.0", info = "full", patchInfo = "patch", url = "https://updates.example/pkg/app-1.3.0.exe",
                patches = @"{""1.2.0"":""p-120-130.patch"",""1.1.0"":""p-110-130.patch""}", patchesChecksum = @"{""1.2.0"":""c120""}",
                notForcedUpdateVersions = new[] { "1.2" }, useBrowserVersion = "|1.1.0|" });
            // "1.2" in the not-forced list compares equal to 1.2.0, so the update is not forced;
            // and 1.2.0 is not among the pipe-delimited browser versions.
            Assert.True(job.canUpdate && !job.isForced && !job.useBrowser);
            Assert.Equal("https://updates.example/pkg/p-120-130.patch", job.patchUrl);
            Assert.Equal("full", job.NewVersionInfo);
            // A list of versions not forced makes every other version's update forced.
            Assert.True(new UpdateJob("1.2.0", new UpdateConfigData { version = "1.3", notForcedUpdateVersions = new string[0] }).isForced);
            Assert.False(new UpdateJob("1.2.0", new UpdateConfigData { version = "1.3" }).isForced);
            var patchOnly = new UpdateJob("1.1.0", new UpdateConfigData { version = "1.1.1", info = "full", patchInfo = "patch", useBrowserVersion = "|1.0.0|1.1.0|" });
            // 1.1.0 is listed between pipes, so this update goes through the browser, and its text
            // is the patch info.
            Assert.True(patchOnly.useBrowser);
            Assert.Equal("patch", patchOnly.NewVersionInfo);
            // The pipes delimit whole versions, so 11.1.0 doesn't match |1.1.0| even though the
            // text contains it.
            Assert.False(new UpdateJob("11.1.0", new UpdateConfigData { version = "11.2", useBrowserVersion = "|1.1.0|" }).useBrowser);
            // Hot update needs the running version to be at least the supported one, and 1.2.0 is
            // below 1.2.1.
            Assert.False(new UpdateJob("1.2.0", new UpdateConfigData { version = "1.3", supportHotUpdateVersion = "1.2.1" }).isHotUpdateEnable);
        }

        [Fact]
        public void AnUnansweredConfigRequestEndsAsNoConfigAndIsNotRepeatedWithinTenMinutes()
        {
            var controller = new UpdateController();
            UpdateController.StatusType Run(bool reset)
            {
                // Only topics after this count are searched for the NoConfig that ends the run.
                var count = Seen<UpdateVersionTopic>().Length;
                controller.Check(false, false, reset);
                // A check always announces the pull it starts.
                Assert.Equal(UpdateController.StatusType.PullingConfig, Seen<UpdateVersionTopic>().Last().status);
                // Steps the engine and sleeps up to 600 times, about six seconds in all, until the
                // failed pull reports NoConfig.
                for (var i = 0; i < 600 && !Seen<UpdateVersionTopic>().Skip(count).Any(t => t.status == UpdateController.StatusType.NoConfig); i++)
                { UnityEngine.Engine.Step(); System.Threading.Thread.Sleep(10); }
                return Seen<UpdateVersionTopic>().Last().status;
            }
            // The config host does not resolve, so the first run ends in NoConfig.
            Assert.Equal(UpdateController.StatusType.NoConfig, Run(true));
            // Within ten minutes a check asks nothing and waits to pull.
            controller.Check(false, false, false);
            Assert.Equal(UpdateController.StatusType.ToPullConfig, Seen<UpdateVersionTopic>().Last().status);
            // Passing true again runs a full pull even within the ten minutes.
            Assert.Equal(UpdateController.StatusType.NoConfig, Run(true));
        }

        [Fact]
        public void TheProductAndChannelConfigsAreReadForTheCurrentBuild()
        {
            var config = GameConfig.Instance();
            // The app config is found by its own game sign, and an unknown sign gives null.
            Assert.Same(config.App, config.GetConfig("3DHJD"));
            Assert.Equal("pdk", config.GetConfig("3DPDK").UpdateSign);
            Assert.Null(config.GetConfig("3DNONE"));
            // Read from the sub config for AppType value 0, which RegisterGameConfig names
            // "Isle0".
            Assert.Equal("Isle0", FeatureConfig.Keyword);
            Assert.Equal("sub0", config.App.AppDeliveryConfig.GetCustomConfig("hotline"));
            // Only the official Windows delivery config was registered, so the store channel has
            // none.
            Assert.Null(config.App.SubConfig.GetDeliveryConfig(AppDeliveryChannel.AppleStore));
            // The official Windows build is not among the channels that check for updates.
            Assert.False(App.VersionUpdate.IsNeedCheckDeliveryChannel);
            Assert.False(App.VersionUpdate.IsCheckWhenLaunch);
            // Syncing 3DPDK's game info makes its private config readable, where bots is "true".
            Configs.syncOnlineGameInfos("3DPDK");
            Assert.True(Configs.getPrivateConfigBool("bots"));
            // Shared links name the product and the channel a Windows player's friends download from.
            Assert.EndsWith("?app-type=nornerio&delivery=official-android&sharer=ann", Db.GetDownloadUrl("ann"));
            Assert.Contains("sour-delivery=official-win&", Db.GetPropUrl("ann", "p-1"));
        }
    }
}
