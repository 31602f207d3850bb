/*
 * Declares the data used to request a network diagnosis, together with a fixed list of report
 * endpoints and named service hosts. Services turns a named host into a DiagnoseTask.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.NetworkDiagnosis
{
    /// <summary>
    /// Describes one diagnosis request: the tasks to run, extra name/value pairs, two flags and a
    /// Handler that takes the resulting DiagnoseReport.
    /// </summary>
    public class NetworkDiagnoseTopic
    {
        public bool Background;
        public bool RunNew;
        public DiagnoseTask[] Tasks;
        public IEnumerable<(string, string)> AdditionInfos;

        public System.Action<DiagnoseReport> Handler;
    }

    public static class Services
    {
        public static readonly string[] ReportServers =
        {
            "http://report1.gamehub.example/network",
            "http://203.0.113.10/network",
            "http://report1.mirror.example/network",
            "http://203.0.113.11/network",
            "http://report2.gamehub.example/network",
            "http://203.0.113.12/network",
            "http://report2.mirror.example/network",
            "http://203.0.113.13/network"
        };

        public struct Service
        {
            public string Name;
            public string Host;
        }

        /// <summary>
        /// Each property builds a new Service value on every access; Name is a display label and
        /// Host is the target.
        /// </summary>
        public static Service Auth => new Service { Name = "登录认证服务", Host = "auth.gamehub.example" };
        public static Service Prop => new Service { Name = "道具服务", Host = "prop.gamehub.example" };
        public static Service User => new Service { Name = "数据存储服务", Host = "user.gamehub.example" };

        public static Service Api => new Service { Name = "接口服务", Host = "api.gamehub.example" };

        public static Service Pay => new Service { Name = "支付服务", Host = "pay.gamehub.example" };

        public static Service GameList => new Service { Name = "游戏列表服务", Host = "gamelist.gamehub.example" };

        public static Service NewGame => new Service { Name = "游戏场服务", Host = "game.gamehub.example" };

        public static Service NewGameSse => new Service {  Name = "游戏消息服务", Host = "gamesse.gamehub.example"};
        public static Service Sse => new Service { Name = "消息服务", Host = "sse.gamehub.example" };


        /// <summary>
        /// Copies Name to Name and Host to Target; Type stays DiagnoseType.Invalid unless one is
        /// given, so Services.Api.ToDiagnoseTask() yields a task whose Target is Api's host.
        /// </summary>
        public static DiagnoseTask ToDiagnoseTask(this Service service,
            DiagnoseType diagnoseType = DiagnoseType.Invalid) =>
            new DiagnoseTask { Name = service.Name, Target = service.Host, Type = diagnoseType };
    }
}
