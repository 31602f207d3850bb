using clojure.lang;
using Components.GlobalScene;
using Components.PropSystem;
using DG.Tweening;
using GameBase.EngineImport;
using Nornerio.Bamboo.Parsers.EdnParser;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.LocalEventSystem
{
    public static class LocalEventContext
    {
        public static readonly IFn ReadString = Clj.Var("clojure.edn", "read-string");
        private static readonly IFn Name = Clj.Var("clojure.core", "name");
        public static readonly IFn PreEdnData = Clj.Var("nornerio.event.utils", "pre-edn-data");
        private static readonly IFn PreSseData = Clj.Var("nornerio.event.utils", "pre-sse-data");
        public static readonly IFn Mapv = Clj.Var("clojure.core", "mapv");
        private static LocalEventTopicSubscriber _localEventTopicSubscriber;

        static LocalEventContext()
        {
            Clj.Require("clojure.edn");
            Clj.Require("nornerio.event.utils");
        }

        public static void Init()
        {
            InitSystem();
            InitBaseEventApp();
            InitBasePublishTopics();
            _localEventTopicSubscriber = new LocalEventTopicSubscriber();
            _localEventTopicSubscriber.Init();
            InitTaskApp();
        }

        static void InitSystem()
        {
            ExtendEvent.System(AdditionConfig());
        }

        private static IPersistentMap AdditionConfig()
        {
            return RT.map(
                RT.keyword(null, "ex-handler"), new ExceptionHandlerFn(),
                RT.keyword(null, "notify-handler"), new NotifyHandlerFn()
            );
        }

        ///基本数据
        private static readonly string[] BaseConfigs =
        {
            $@"{{:app-type     :task-progress-state
               :app-name     ""task-progress-state""
               :state-type   :file
               :path         ""{UnityImport.getValidFileName("EventState/task-progress-state.edn")}""
               :input-topics {{:task-progress {{}}}}
               :query-state  {{:apis [{{:route ""/prop-task/:username""
                                      :key   "":username""}}]}}}}",

            $@"{{:app-type     :task-expire
               :app-name     ""task-expire""
               :interval-ms  1000
               :state-type   :file
               :path         ""{UnityImport.getValidFileName("EventState/task-expire.edn")}""
               :input-topics {{:clock         {{}}
                              :task-progress {{}}}}}}",

            @"{:app-type     :generate-prop
               :app-name     ""generate-prop""
               :state-type   :mem
               :input-topics {:generate-prop {}}}",

            @"{:app-type     :task-reward
               :app-name     ""task-reward""
               :state-type   :mem
               :input-topics {:task-progress {}
                              :task-expired  {}}}",

            $@"{{:app-type     :task-progress-for-sse
               :app-name     ""{UnityImport.getValidFileName("EventState/task-progress-for-sse.edn")}""
               :state-type   :mem
               :input-topics {{:task-progress {{}}}}}}"
        };

        private static void InitBaseEventApp()
        {
            foreach (var config in BaseConfigs)
            {
                StartEventApp(config);
            }
        }

        static Parser _parser = new();

        static void InitBasePublishTopics()
        {
            StartPushClockEvent();
        }

        public static void StartSseEventApp(string username)
        {
            StartEventApp(@$"{{:app-type :sse :app-name ""sse-push""
                              :state-type :mem :input-topics {{:sse {{}}}}
                              :username ""{username}""}}");
        }

        static object _pushClockEventId = new object();

        private static void StartPushClockEvent()
        {
            DOTween.Kill(_pushClockEventId);

            DOTween.Sequence()
                .SetId(_pushClockEventId)
                .AppendCallback(() =>
                {
                    App.Topics.Publish(LocalEventPublishTopicEvent.ClockEvent(App.database.NowMsInPropSvr));
                })
                .AppendInterval(1f)
                .SetLoops(-1);
        }

        private static void InitTaskApp()
        {
            InitCddTaskApp();
        }

        private static void InitCddTaskApp()
        {
            StartEventApp(@"{:app-type                :duiju-task
                   :app-name                ""cdd-duiju-task-1""
                   :games                   #{""BT""}
                   :valid-time              180000
                   :duiju-count             1
                   :task-category           :duiju-round
                   :addition                {:addition/title ""锄大地对局任务""}
                   :seed-id                 ""cdd-duiju-task-1""
                   :reward-seed-ids         #{""cdd-duiju-task-reward-1""}
                   :reward-names            #{""完成奖励""}
                   :expired-reward-seed-ids #{""cdd-duiju-task-reward-2""}
                   :expired-reward-names    #{""未完成奖励""}
                   :state-type              :file
                   :path                    """ + UnityImport.getValidFileName("EventState/cdd-duiju-task-1.edn")+"\""+ @"
                   :input-topics            {:prop-use     {}
                                             :finish-score {}}}");
            //自动添加任务
            const string taskEdn = @"{:op/name :db/transact
                   :tx-data [{:seed/id ""cdd-duiju-task-1"", 
                              :seed/sale? true, 
                              :seed/price 0, 
                              :seed/valid-stop 9999999, 
                              :prop/name ""锄大地对局1局任务"", 
                              :prop/rewards [{:reward/type :reward.type/wuxing, :wuxing/amount 10}]}
                             {:seed/id ""cdd-duiju-task-reward-1"", 
                              :seed/sale? false, 
                              :seed/valid-stop 9999999, 
                              :prop/name ""完成奖励"", 
                              :prop/rewards [{:reward/type :reward.type/wuxing, :wuxing/amount 1000}]}
                             {:seed/id ""cdd-duiju-task-reward-2"", 
                              :seed/sale? false, 
                              :seed/valid-stop 9999999, 
                              :prop/name ""未完成奖励"", 
                              :prop/rewards [{:reward/type :reward.type/wuxing, :wuxing/amount 99}]}]}";

            ExtendProp.Request(ReadString.invoke(taskEdn));
        }

        private static void StartEventApp(string config)
        {
            StartEventApp((IPersistentMap)ReadString.invoke(config));
        }

        private static void StartEventApp(IPersistentMap config)
        {
            ExtendEvent.Load(config);
        }

        private static void StopEventApp(string config)
        {
            StopEventApp((IPersistentMap)ReadString.invoke(config));
        }

        private static void StopEventApp(IPersistentMap config)
        {
            ExtendEvent.Unload(config);
        }

        class ExceptionHandlerFn : AFn
        {
            public override object invoke(object exception, object record)
            {
                App.Topics.Publish(new LocalEventErrorEvent(exception, record));
                return null;
            }
        }

        class NotifyHandlerFn : AFn
        {
            public override object invoke(object service, object body)
            {
                if ((Keyword)service == RT.keyword(null, "prop"))
                {
                    var username = (string)((IFn)RT.keyword("user", "name")).invoke(body);
                    var seedId = (string)((IFn)RT.keyword("seed", "id")).invoke(body);
                    App.Topics.Publish(new GeneratePropEvent(username, seedId));
                }
                else if ((Keyword)service == RT.keyword(null, "sse"))
                {
                    /*
                     * 请注意：SSE框架下，存储的数据可能与传输的数据有差异,尤其是带*的r
                     * 存储时会被有选择的预处理
                     * 比如Task事件， event data部分可能存储为
                     * {
                     *     :event/type :task-progress
                     *     :task/seed-id "..."
                     *     ...
                     * }
                     * 而SSE实际传输的可能为
                     * {
                     *     :event/type :task-progress
                     *     :event/data {
                     *        :task/seed-id "..."
                     *        ...
                     *     }
                     * }
                     */
                    var eventName = (string)Name.invoke(((IFn)RT.keyword("event", "type")).invoke(body));
                    ServerEventData data = eventName switch
                    {
                        "prop" => _parser.Parse<ServerPropEventData>(body.ToString()),
                        "task-progress" => _parser.Parse<ServerTaskEventData>(PreSseData.invoke(body).ToString()),
                        "expired" => _parser.Parse<ServerTaskExpiredEventData>(PreSseData.invoke(body).ToString()),
                        _ => _parser.Parse<ServerEventData>(body.ToString())
                    };
                    App.Topics.Publish(new GenerateSseEvent(data));
                }

                return null;
            }
        }
    }
}
