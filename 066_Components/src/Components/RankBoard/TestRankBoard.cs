/*
 * Test harness for the rank board, driven by methods marked ClickMe. LogJson fetches raw JSON from
 * the rank service into text fields, and ParseJson turns some of those fields into RankBoardData
 * test fields. The test-message methods build a ServerRankBoardEventData and pass it to Show. Show
 * asks the global scene's RankBoardCtrler for models and pushes them to ServerEventHandlerComm.
 * ClearJson empties every JSON field.
 */
using System.Linq;
using Cheers;
using Components.DataCenter;
using Components.Parsers.Json;
using Components.ServerEvent.Scripts.Handler;
using GameBase.Http;
using Nornerio.CoreData.Events.Extends;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Components.RankBoard
{
    public class TestRankBoard : MonoBehaviour
    {
        /// <summary>
        /// This is set in Awake, so it points at the last instance to wake.
        /// </summary>
        public static TestRankBoard Instance;

        /// <summary>
        /// The controller is resolved from the controller hub on each access rather than cached.
        /// </summary>
        private RankBoardCtrler Ctrler => (App.controllerHub.GetSceneController(SceneType.GlobalDefault) as Components.GlobalScene.GlobalSceneController).RankBoardCtrler;
        
        [SerializeField] private string rankId;
        [SerializeField] private string user;
        [SerializeField] private long rankIndex;
        
        /// <summary>
        /// This is the base for the request paths in LogJson and for the headers on each JSON
        /// field.
        /// </summary>
        public const string Url = "https://app.rankservice.example/rank-board";
        [TextArea(2, 20), Header(Url + "/info/rank-id")] public string InfoJson;
        [TextArea(2, 20), Header(Url + "/top/rank-id")] public string TopJson;
        [TextArea(2, 20), Header(Url + "/users/rank-id")] public string UsersJson;
        [TextArea(2, 20), Header(Url + "/user/rank-key")] public string UserJson;
        [TextArea(2, 20), Header(Url + "/rank-user/rank-id/rank-key")] public string RankUserJson;
        [TextArea(2, 20), Header(Url + "/rank-index/rank-id/rank-index")] public string RankIndexJson;
        [TextArea(2, 20), Header(Url + "/ranks")] public string RanksJson;
        [TextArea(2, 20), Header("直送消息")] public string ServerEventJson;
        
        /// <summary>
        /// Falls back to the current database user when the user field is empty.
        /// </summary>
        private string TestViewUser => string.IsNullOrEmpty(user) ? App.database.CurrentUsername : user;
        
        [Header("测试排名")]
        public int testMyRank;
        
        [Header("启用测试数据")]
        public bool enableTestData;
        
        [Header("测试数据 - 未报名赛事")]
        public RankBoardData testUnsignedData;
        
        [Header("测试数据 - 已报名赛事")]
        public RankBoardData testSignedData;
        
        private void Awake()
        {
            Instance = this;
        }

        [ClickMe("打印 Json")]
        private async void LogJson()
        {
            // Each request has its own try block, so a failed call logs the exception and leaves
            // its field unchanged. The following requests still run, one after another.
            try
            {
                InfoJson = await ObservableHttp.GetJson($"{Url}/info/{rankId}");
            } catch (System.Exception e) { DebugWrapper.LogException(e); }
            
            try
            {
                TopJson = await ObservableHttp.GetJson($"{Url}/top/{rankId}");
            } catch (System.Exception e) { DebugWrapper.LogException(e); }
            
            try
            {
                UsersJson = await ObservableHttp.GetJson($"{Url}/users/{rankId}");
            } catch (System.Exception e) { DebugWrapper.LogException(e); }
            
            try
            {
                UserJson = await ObservableHttp.GetJson($"{Url}/user/{user}");
            } catch (System.Exception e) { DebugWrapper.LogException(e); }
            
            try
            {
                RankUserJson = await ObservableHttp.GetJson($"{Url}/{rankId}/{user}");
            } catch (System.Exception e) { DebugWrapper.LogException(e); }
            
            try
            {
                RankIndexJson = await ObservableHttp.GetJson($"{Url}/rank-index/{rankId}/{rankIndex}");
            } catch (System.Exception e) { DebugWrapper.LogException(e); }
            
            try
            {
                RanksJson = await ObservableHttp.GetJson($"{Url}/ranks");
            } catch (System.Exception e) { DebugWrapper.LogException(e); }
        }

        [ClickMe("清空 Json")]
        private void ClearJson()
        {
            ServerEventJson = "";
            InfoJson = "";
            TopJson = "";
            UsersJson = "";
            UserJson = "";
            RankUserJson = "";
            RankIndexJson = "";
            RanksJson = "";
        }

        [ClickMe("解析 Json")]
        private void ParseJson()
        {
            // Only InfoJson, TopJson and UserJson are read here, and the parsed user rank goes
            // through UpdateMyRank rather than direct assignment.
            testUnsignedData = new RankBoardData()
            {
                info = JsonSmartParser.Parse<RankBoardInfo>(InfoJson),
                board = JsonSmartParser.Parse<TopRanks>(TopJson),
            };
            testUnsignedData.UpdateMyRank(JsonSmartParser.Parse<Rank>(UserJson));
            
            // Both test fields then refer to the same RankBoardData object, so a change through
            // either shows in both.
            testSignedData = testUnsignedData;
        }

        private async void Show(ServerRankBoardEventData data)
        {
            // The controller call is awaited, so models are pushed only after it finishes handling
            // the event.
            var rankBoardModel = await Ctrler.HandleRankBoardEvent(data);
            ServerEventHandlerComm.PushModels(rankBoardModel);
        }
        
        [ClickMe("测试消息 - ServerEventJson")]
        private void TestServerEvent()
        {
            var json = JsonSmartParser.Parse<ServerRankBoardEventData>(ServerEventJson);
            Show(json);
        }
        
        [ClickMe("测试消息 - 随机比赛结束消息")]
        public async void TestFinalEvent()
        {
            // 获取所有未过期的赛事
            var rankBoardInfos = (await App.dataUpdater.GetAllSellingRankBoards()
                    .ToRankBoardInfos())
                .Where(x => x.endTime > App.database.NowMsInPropSvr);

            // Random.Range with ints excludes its upper bound, so the index runs from 0 to Count()
            // - 1.
            var info = rankBoardInfos.ElementAt(Random.Range(0, rankBoardInfos.Count()));

            var data = new ServerRankBoardEventData();
            data.Type = Nornerio.CoreData.Events.ServerEventType.RankChange;
            data.rankId = info.rankId;
            data.rankName = info.rankName;
            // The rank is 1 or 1000, with roughly even odds.
            data.rank = Random.value > 0.5f ? 1 : 1000;
            
            Show(data);
        }
    }
}
