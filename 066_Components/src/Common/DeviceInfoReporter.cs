/*
 * Reports device details for statistics. Subscribe listens for login success and, only when the
 * topic's IsAppFirstLogin is set, sends the user's device identifiers as path segments of an HTTP
 * GET. Errors thrown there are logged instead of escaping the handler. ReportChannel2GA, on
 * Android only, gets the channel string from the game archive or from a channel.dat file, stores
 * it back in the archive, and sets it as a GA dimension. getDeviceIdentifier collects IMEI, MEID
 * and channel and substitutes fallbacks so that no value is empty.
 */
using System;
using System.IO;
using System.Text;
using Components;
using Components.SystemWrapper;
using UnityEngine;
using GameBase.Http;
using UniRx;
using Nornerio.Bamboo.PubSub;
using Components.Topic;

namespace Common
{
    /// <summary>
    /// 设备信息上报功能
    /// </summary>
    public class DeviceInfoReporter
    {
        /// <summary>
        /// 订阅客户端启动消息
        /// </summary>
        public static IDisposable Subscribe(PubSub topics)
        {
            // The returned IDisposable ends the subscription.
            return ExtSubscriber.Subscribe<LoginSuccessTopic>(topics, topic =>
            {
                if (!topic.IsAppFirstLogin)
                {
                    return;
                }

                var username = topic.NewUsername;

                try
                {
                    ReportMEID(username);
                }
                catch (Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, "上报设备MEID接口调用异常！");
                }
            });
        }

        /// <summary>
        /// 尝试上报渠道号到数据统计系统
        /// </summary>
        public static void ReportChannel2GA()
        {
            if (!FeatureConfig.IsAndroid)
                return;

            // Trailing NUL characters are trimmed so that a stored value padded with them counts
            // as empty.
            var channelInfo = App.gameArchive.GameChannelInfo.TrimEnd('\0');

            if (string.IsNullOrEmpty(channelInfo))
            {
                var cpath = Path.Combine(Application.persistentDataPath, "channel.dat");
                if (File.Exists(cpath))
                {
                    channelInfo = File.ReadAllText(cpath, Encoding.UTF8);
                }

                // This is written back even when channel.dat is missing; in that case the archive
                // keeps an empty string.
                App.gameArchive.GameChannelInfo = channelInfo;
            }

            if (!string.IsNullOrEmpty(channelInfo))
            {
                GA.SetGameChannelDimension(channelInfo);
            }
        }

        /// <summary>
        /// 上报设备MEID
        /// </summary>
        public static void ReportMEID(string userName)
        {
            var deviceId = getDeviceIdentifier(userName);
            string deviceModel = SystemInfo.deviceModel;
            if (string.IsNullOrEmpty(deviceModel))
            {
                deviceModel = "NULL";
            }

            // Each segment falls back to the literal "NULL" so the request path never has an empty
            // part. Platforms other than the four listed, such as the editor, report "NULL".
            string platform = "NULL";
            if (Application.platform == RuntimePlatform.Android)
            {
                platform = "android";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platform = "ios";
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                platform = "windows";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                platform = "mac";
            }

            // The path segments are user name, platform, device model, channel, IMEI and MEID, in
            // that order.
            var uri = string.Format("https://device-report.example/{0}/{1}/{2}/{3}/{4}/{5}", userName, platform, deviceModel,
                deviceId.Channel, deviceId.IMEI, deviceId.MEID);
            // The request is sent with no extra headers. The ForceRun result is discarded, so
            // nothing here waits for or checks the response.
            ObservableHttp.ForceRun(ObservableHttp.Get(uri, false, new System.Collections.Generic.KeyValuePair<string, string>[] { }));
        }

        private static DeviceIdentifier getDeviceIdentifier(string username)
        {
            // 求出IMEI
            string imei = null;
            string meid = null;
            if (Application.platform == RuntimePlatform.Android)
            {
                // IMEI and MEID are read in separate try blocks so that a failure on one still
                // lets the other be read. Each failure is logged with the user name.
                try
                {
                    imei = AndroidAPI.GetIMEI();
                }
                catch (Exception e)
                {
                    DeviceInfo.LogGetInfoError("IMEI", username, e);
                }

                try
                {
                    meid = AndroidAPI.GetMEID();
                }
                catch (Exception e)
                {
                    DeviceInfo.LogGetInfoError("MEID", username, e);
                }
            }

            // 获取失败
            if (string.IsNullOrEmpty(imei))
            {
                // Any platform without a readable IMEI, including every non-Android platform,
                // falls back to Unity's device unique identifier.
                imei = SystemInfo.deviceUniqueIdentifier;
            }

            if (string.IsNullOrEmpty(meid))
            {
                meid = "NULL";
            }

            // 求出渠道号
            string channel = App.gameArchive.GameChannelInfo;
            // Unlike ReportChannel2GA, this reads the archive value as it is stored, without
            // trimming NUL characters.
            if (string.IsNullOrEmpty(channel))
            {
                channel = "NULL";
            }

            return new DeviceIdentifier(imei, meid, channel);
        }

        /// <summary>
        /// 设备独特标识
        /// </summary>
        private class DeviceIdentifier
        {
            public string IMEI;
            public string MEID;
            public string Channel;
            public DeviceIdentifier(string imei, string meid, string channel)
            {
                this.IMEI = imei;
                this.MEID = meid;
                this.Channel = channel;
            }
        }
    }
}
