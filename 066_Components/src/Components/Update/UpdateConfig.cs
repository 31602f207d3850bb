using System;
using BestHTTP;
using Components.DataCenter;
using Components.Network;
using LitJson;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace Components.Update
{
    class UpdateConfig
    {
        public static void query(Action<UpdateConfigData> onFinish)
        {
            var inst = Common.GameConfig.Instance();
            
            var item = new
            {
                Version = string.Empty,
                UpdateSign = string.Empty
            };
            var projSign = FeatureConfig.ProjectGameSign;
            // "3DHJD" reads from the main App config; any other sign uses its own config entry, or
            // empty values if it has none.
            switch (projSign)
            {
                case "3DHJD":
                {
                    item = new
                    {
                        Version = inst.App.Version,
                        UpdateSign = inst.App.UpdateSign
                    };
                } break;
                case var _:
                {
                    Common.GameConfig.ConfigItem cfgItem;
                    if (inst.TryGetConfig(projSign, out cfgItem))
                    {
                        item = new
                        {
                            Version = cfgItem.Version,
                            UpdateSign = cfgItem.UpdateSign
                        };
                    }
                } break;
            }

            var httpUrlEncode = new HttpUrlEncode();
            httpUrlEncode.addKeyValue("gameSign", projSign);
            httpUrlEncode.addKeyValue("clientVersion", item.Version);
            httpUrlEncode.addKeyValue("platform", SystemAPI.getDeviceInfos());
            if (FeatureConfig.IsAndroid || FeatureConfig.IsWindows)
            {
                httpUrlEncode.addKeyValue("deviceHashId", SystemWrapper.DeviceInfo.GetDeviceHashId());
            }

            httpUrlEncode.addKeyValue("Version", "");
            // A tick timestamp makes every request URL unique, so no cached response is reused.
            httpUrlEncode.addKeyValue("t", DateTime.Now.Ticks.ToString());
            var url = new Uri(GetUpdateConfigsUrl(item.UpdateSign, httpUrlEncode));
            
            BestHttpProxy.Send(new HTTPRequest(url, HTTPMethods.Get), OnRequestFinished, true);

            void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
            {
                // Stays null on every failure path; onFinish treats null as a failed query.
                UpdateConfigData result = null; //Failed Result;
                switch (req.State)
                {
                    case HTTPRequestStates.Finished:
                        if (resp.IsSuccess)
                        {
                            try
                            {
                                var text = resp.DataAsText;
                                result = JsonMapper.ToObject<UpdateConfigData>(text);
                            }
                            catch (Exception ex)
                            {
                                GAImportUpdate.QueryUpdateConfigs("Parser Data error:" + ex.Message + " Text:" +
                                                                  resp.DataAsText);
                            }
                        }
                        else
                        {
                            GAImportUpdate.QueryUpdateConfigs("WWW error" + resp.StatusCode);
                        }

                        break;
                    case HTTPRequestStates.Error:
                        GAImportUpdate.QueryUpdateConfigs("WWW error " + req.Exception?.GetType().Name);

                        // Only exceptions not already handled as external get reported as unknown.
                        if (req.Exception != null && !ExceptionTrack.ExceptionFormatter.HandledAsExternalException(req.Exception, "QueryUpdateConfig"))
                        {
                            App.uniReport.ReportStatisticsEvent("QueryUpdateConfig", "UnknownError", req.Exception?.Message);
                        }
                        break;
                    case HTTPRequestStates.Aborted:
                    case HTTPRequestStates.TimedOut:
                    case HTTPRequestStates.ConnectionTimedOut:
                        GAImportUpdate.QueryUpdateConfigs("WWW error" + req.State);
                        break;
                }

                if (onFinish != null)
                {
                    // BestHTTP callbacks may run off the main thread, so onFinish is posted to
                    // Unity's main thread.
                    MainThreadDispatcher.Post(_ => onFinish(result), null);
                }
            }
        }

        static string GetUpdateConfigsUrl(string updateSign, HttpUrlEncode urlParams)
        {
            if (FeatureConfig.IsWindows)
            {
                return urlParams.getEncodeUrl("https://updates.example/androidApk/pc_nornerioUpdateConfigs.txt");
            }
            else if (FeatureConfig.IsIOS)
            {
                return urlParams.getEncodeUrl("https://updates.example/androidApk/ios_nornerioUpdateConfigs.txt");
            }
            else if (FeatureConfig.IsMacOS)
            {
                return urlParams.getEncodeUrl("https://updates.example/androidApk/mac_nornerioUpdateConfigs.txt");
            }
            if (FeatureConfig.IsAndroid)
            {
                var configFile = "https://updates.example/androidApk/UpdateConfigs.txt";
                var configFileSplit = configFile.Split('/');
                var configFileWithoutPath = configFileSplit[configFileSplit.Length - 1];
                // Android prefixes the file name with the sign, so sign "X" gives
                // ".../XUpdateConfigs.txt".
                configFile = configFile.Replace(configFileWithoutPath, $"{updateSign}{configFileWithoutPath}");
                return urlParams.getEncodeUrl(configFile);
            }

            // Other platforms get null, which makes new Uri throw in query.
            return null;
        }
    }
}
