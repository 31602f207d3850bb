/*
 * Fetches the home configuration as JSON and parses it into HomeConfig, whose notification entries
 * are JsonConfig objects; HomeController itself holds no code.
 */
using System;
using Components.Notification;
using Components.Parsers.Json;
using GameBase.Http;
using UniRx;
using UnityEngine;

namespace Home
{
    public class HomeConfig
    {
        public JsonConfig[] localnotification;
    }

    public class HomeConfigComm
    {
        public static IObservable<HomeConfig> Pull()
        {
            // Current ticks in the query make each request URL differ, and CatchIgnore turns a
            // failed fetch or parse into a stream that completes without a value.
            return ObservableHttp.GetJson($"http://vol.app.example/androidApk/HomeConfig.json?time=={DateTime.Now.Ticks}").Select(JsonSmartParser.Parse<HomeConfig>)
                .CatchIgnore();
        }
    }

    public class HomeController : MonoBehaviour
    {
    }
}
