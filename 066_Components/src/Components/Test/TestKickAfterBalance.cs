/*
 * Test harness that runs each eligible game server in turn. For each one it enters the game, turns
 * on delegated play once the game starts, and after the game ends waits to see whether the player
 * is sent back to the home scene. StartTest builds the list from GameEntranceCtrler.GameServers,
 * filtered to games with a grade and not listed in ignoreGames. Sequence runs the games one after
 * another, and PrintResult then logs the totals. Actions in the room are done by invoking room
 * scene controller methods by name through reflection. Results collect in the shared results list,
 * which StartTest clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using Nornerio.ClojureTool;
using Common;
using Components.GameEntrance;
using Components.Topic;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.Test
{
    public class TestKickAfterBalance : MonoBehaviour
    {
        [SerializeField]
        LogListView logView;

        /// <summary>
        /// Kicked and ExitSucc count as passed, while ExitFail and Skip count as failed.
        /// </summary>
        enum TestResult
        {
            Kicked,
            ExitSucc,
            ExitFail,
            Skip,
        }

        [SerializeField]
        List<ServerGameType> ignoreGames = new List<ServerGameType>();

        /// <summary>
        /// Seconds to wait after a game ends before asking to exit. GameFinish checks this in 60 s
        /// steps.
        /// </summary>
        [SerializeField]
        float waitingSec = 360;

        /// <summary>
        /// 有效的游戏
        /// </summary>
        private ServerGameType[] validGames = GameSigns.LegacyGamesWithGrade
            .Select(t => t.ToServerGameType())
            .ToArray();

        /// <summary>
        /// Holds one entry per tested game, in run order, added by TestGameServer and read by
        /// PrintResult.
        /// </summary>
        List<(string gameSign, TestResult result)> results = new List<(string gameSign, TestResult result)>();

        static bool IsPassed(TestResult result)
        {
            return result == TestResult.Kicked
                   || result == TestResult.ExitSucc;
        }
        /// <summary>
        /// 配置修改
        /// </summary>
        /// <param name="sender"></param>
        public void OnWaitingChanged(InputField sender)
        {
            // The value is clamped to 10..1200 seconds and written back to the field. For example,
            // 5 becomes 10 and 3000 becomes 1200.
            waitingSec = Mathf.Clamp(int.Parse(sender.text), 10, 60 * 20);
            sender.text = waitingSec.ToString();
        }


        public void LoadMatchThree()
        {
            App.openerHub.OpenAsync(new GameHyperlink()
            {
                gameType = ServerGameType.XiaoXiaoLe
            });
        }

        [ClickMe]
        public void StartTest()
        {
            // Both checks log a hint and stop. The test needs play mode and a logged-in app on the
            // home scene.
            if (!Application.isPlaying)
            {
                logView.Log("启动游戏后进行测试！");
                return;
            }
            if (!AppController.HasInstance || SceneLoader.Instance.NowSceneName != SceneType.Home)
            {
                logView.Log("登录到首页后进行测试！");
                return;
            }

            logView.ClearLog();
            results.Clear();
            try
            {
                // The LINQ chain is lazy, so no TestGameServer call happens here. Each task is
                // created only when Sequence asks for the next one, so games run strictly one at a
                // time.
                var tasks = GameEntranceCtrler.GameServers.CastMap()
                    .Cast<clojure.lang.IMapEntry>().Select(kv =>
                    {
                        // Each key is a keyword naming the game type. Games not in validGames, or
                        // listed in ignoreGames, become null and the Where drops them.
                        var gt = ExtendServerGameType.ToServerGameType((ClojureObjectConverter.CastKeyword(kv.key())));

                        if (!validGames.Contains(gt))
                            return null;

                        // 忽略的
                        if (ignoreGames.Contains(gt))
                            return null;

                        // Only the first entry of the game's server map is used, and its value is
                        // the server data passed to TestGameServer.
                        var data = kv.val().CastMap().Cast<clojure.lang.IMapEntry>().FirstOrDefault();
                        return data?.val();
                    })
                    .Where(s => s != null)
                    .Select(TestGameServer);

                // This call is not awaited, so StartTest returns at once. The run continues
                // asynchronously, and PrintResult is called after the last game.
                Sequence(tasks, PrintResult);
            }
            catch (Exception e)
            {
                logView.Log($"[Error]{e}");
            }
        }

        async Task Sequence(IEnumerable<Task> tasks, Action callback)
        {
            foreach (var task in tasks)
                await task;
            callback?.Invoke();
        }

        private void PrintResult()
        {
            logView.Log(
                $"[result] {results.Count(r => IsPassed(r.result))} passed, {results.Count(r => !IsPassed(r.result))} failed.");
            foreach (var r in results)
                logView.Log("[result]" + r.gameSign + ":" + r.result);
        }

        async Task TestGameServer(object data)
        {
            var serverGameType = DataConverter.GetFieldGameType(data);
            var gameSign = serverGameType.ToServerGameType().ToGameSign();
            logView.Log("test " + gameSign + " begin.");

            App.GameLoader.EnterServerGame(data);
            var result = TestResult.Skip;
            
            var waiting = new TaskCompletionSource<bool>();
            // When StartServerGameTopic arrives, GameStart waits 6 s and then requests delegation.
            // The waiting task completes when that is done, or faults with GameStart's exception.
            var startTopic = App.Topics.Subscribe<StartServerGameTopic>(async topic =>
            {
                try
                {
                    await GameStart();
                    waiting.SetResult(true);
                }
                catch (Exception e)
                {
                    waiting.SetException(e);
                }
            });

            // If the game has not started and delegation has not been requested within 60 s, the
            // game counts as skipped. ReqQueue is invoked with false, and the result stays Skip.
            var timeout = Task.Delay(60000);
            var complete = await Task.WhenAny(waiting.Task, timeout);
            startTopic.Dispose();

            if(complete == timeout)
            {
                waiting.SetCanceled();

                InvokeOnRCA(out var _, "ReqQueue", new object[] { false });
                logView.Log("test " + gameSign + " skip, can not start game.");
                await Task.Delay(1000);
            }
            else
            {
                var finishWaiting = new TaskCompletionSource<TestResult>();
                var finishStarted = false;
                // Thanks to finishStarted, only the first EndServerGameTopic runs GameFinish, and
                // later ones are ignored.
                var endTopic = App.Topics.Subscribe<EndServerGameTopic>(async topic =>
                {
                    if (finishStarted)
                        return;
                    finishStarted = true;
                    try
                    {
                        finishWaiting.SetResult(await GameFinish());
                    }
                    catch (Exception e)
                    {
                        finishWaiting.SetException(e);
                    }
                });

                // There is no timeout here. This waits until an EndServerGameTopic arrives and
                // GameFinish returns, and rethrows any exception from GameFinish.
                result = await finishWaiting.Task;
                endTopic.Dispose();
                logView.Log("test " + gameSign + " finish, result: " + result);
            }

            results.Add((gameSign, result));
            // If the player is still in the room, the test returns to the home scene and pauses 2
            // s so the next game starts from there.
            if (SceneLoader.Instance.NowSceneName == SceneType.RoomScene)
            {
                InvokeOnRCA(out var _, "LoadHomeScene");
                await Task.Delay(2000);
            }
        }

        private async Task GameStart()
        {
            await new WaitForSeconds(6);
            ReqDelegate();
        }

        private async Task<TestResult> GameFinish()
        {
            // The loop checks once a minute. With waitingSec = 360 it logs 360, 300, …, 60 and
            // checks 6 times. With 90 it checks twice, after 120 s in total, so the wait is
            // rounded up to whole minutes. The first check that finds the home scene returns
            // Kicked; if none does, the test asks to exit.
            var waiting = waitingSec;
            while (waiting > 0)
            {
                logView.Log($"waiting for kick [{(int)waiting} sec.]");
                waiting -= 60;
                await new WaitForSeconds(60);
                if (CheckExitGame())
                    return TestResult.Kicked;
            }

            return await ReqExitGame();
        }

        void ReqDelegate()
        {
            InvokeOnRCA(out var _, "PushToCtrler", new object[] { new TRequestDelegateMsg { IsDelegate = true } });
        }

        /// <summary>
        /// Being back on the home scene is the only sign this test uses to tell that the game was
        /// left.
        /// </summary>
        private bool CheckExitGame()
        {
            if (SceneLoader.Instance.NowSceneName == SceneType.Home)
            {
                return true;
            }
            return false;
        }

        private async Task<TestResult> ReqExitGame()
        {
            // 请求退出游戏
            if (!InvokeOnRCA(out var _, "OnClickReturn"))
            {
                return TestResult.Kicked;
            }
            logView.Log("request exit game, check after 5 seconds.");
            await Task.Delay(5000);
            // A single check after 5 s decides between ExitSucc and ExitFail.
            return CheckExitGame() ? TestResult.ExitSucc : TestResult.ExitFail;
        }

        /// <summary>
        /// 反射执行RoomSceneController方法
        /// </summary>
        private bool InvokeOnRCA(out object result, string method, object[] parms = null)
        {
            result = null;
            // Both public and non-public instance methods are searched, so private controller
            // methods can be called by name.
            const global::System.Reflection.BindingFlags flags =
                global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic |
                global::System.Reflection.BindingFlags.Instance;

            var rca = App.controllerHub.GetSceneController(SceneType.RoomScene);
            // When no RoomScene controller is registered, nothing is invoked and result stays
            // null.
            if (rca == null)
            {
                return false;
            }
            // The invoked method's return value is passed back through result. Methods that take
            // no parameters are called with parms left null.
            result = rca.GetType().GetMethod(method, flags).Invoke(rca, parms);
            return true;
        }
    }
}
