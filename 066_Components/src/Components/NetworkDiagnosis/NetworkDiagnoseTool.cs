/*
 * Runs network diagnostics, shows their progress in a view, and uploads the results. A diagnosis
 * starts from a NetworkDiagnoseTopic or from a matching server event. RunDiagnoses checks the
 * local adapter and then each target host, and reports each step through an OnProgress callback.
 * For a UI run, onProgress upserts rows in the shared progresses list and republishes the view
 * model. The finished DiagnoseReport is sent to telemetry as text and posted as EDN to each report
 * server in turn. The fields hold the state of the current UI run, and RunTask resets them before
 * each new one.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BestHTTP;
using Components.DataCenter;
using Components.Extend;
using Components.Network;
using Components.Prop;
using Components.ServerEvent.WebSocket;
using Components.SystemWrapper;
using Components.Topic;
using Components.TopicApp.Data;
using Components.TopicModel;
using Nornerio.Bamboo;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.Protocol.HTTP;
using NetUtilities;
using Zalnotia;
using UnityEngine;
using UnityTelemetry.Log;
using static Components.NetworkDiagnosis.NetworkDiagnoseView;
using static Components.NetworkDiagnosis.NetworkDiagnoseView.Model;
using HttpResponse = Nornerio.Protocol.HTTP.HttpResponse;
using Task = Components.NetworkDiagnosis.NetworkDiagnoseView.Model.Task;

namespace Components.NetworkDiagnosis
{
    public class NetworkDiagnoseTool : ATopicApp
    {
        /// <summary>
        /// The topic handled most recently. HideView, ReportDiagnoseResult and the rerun button use
        /// its Handler, AdditionInfos and Tasks, so a later topic replaces the one those actions
        /// refer to.
        /// </summary>
        private NetworkDiagnoseTopic handlingTopic = null!;
        /// <summary>
        /// Token source for the run that is shown in the UI. Cancelling it stops that run's delays,
        /// its host loop and the websocket polling loop. It also stops UpdateViewProgress from
        /// publishing anything more for that run.
        /// </summary>
        private CancellationTokenSource? runningDiagnose;
        /// <summary>
        /// Stays null while a UI run is in progress and is set once RunDiagnoses returns. The view
        /// offers the report and rerun buttons only when this has a value.
        /// </summary>
        private DiagnoseReport? report;
        /// <summary>
        /// Gates publishing in UpdateViewProgress and keeps LoopUpdateWebsocketStatus running.
        /// HideView clears it, which ends that loop at its next check.
        /// </summary>
        private bool showUI;
        /// <summary>
        /// The same list instance is handed to the view model as Tasks, and onProgress mutates it
        /// in place. RunTask replaces it with a new list at the start of each UI run.
        /// </summary>
        private List<Task> progresses = null!;

        /// <summary>
        /// Both subscriptions are yielded, so the base class receives one disposable per topic
        /// type.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IDisposable> SubscribeTopic(Nornerio.Bamboo.PubSub.PubSub topics)
        {
            yield return topics.Subscribe<NetworkDiagnoseTopic>(HandleTopic);
            yield return topics.Subscribe<ReceivedServerEventTopic>(HandleTopic);
        }

        /// <summary>
        /// Every diagnostic step reports through this shape: a stable row id, its status and an
        /// optional text. Background runs pass null so that no rows are produced.
        /// </summary>
        private delegate void OnProgress(string id, Task.Status status, string? message);

        /// <summary>
        /// Upserts a progress row by id. A new id appends a row at the end, so rows stay in
        /// first-report order. A null message changes only the status and keeps the earlier text.
        /// Every call republishes the whole view model.
        /// </summary>
        private void onProgress(string id, Task.Status status, string? message)
        {
            var task = progresses.FirstOrDefault(t => t.id == id);
            if (task == null)
            {
                task = new Task() { id = id };
                progresses.Add(task);
            }

            task.status = status;
            if (message != null)
                task.content = message;
            UpdateViewProgress();
        }

        /// <summary>
        /// Publishing is skipped when there is no active UI run or the view is hidden. Updates from
        /// a cancelled run therefore never reach the view.
        /// </summary>
        private void UpdateViewProgress()
        {
            if (runningDiagnose == null || runningDiagnose.IsCancellationRequested)
                return;
            if (!showUI)
                return;
            var viewModel = new NetworkDiagnoseView.Model
            {
                Show = true,
                Tasks = progresses,
                OnClickClose = HideView,
            };
            // The report and rerun actions are attached only after a run has finished. A rerun
            // goes through RunTask with the same topic, which cancels the current run and starts
            // over with fresh rows.
            if (report != null)
            {
                viewModel.OnClickReport = ReportDiagnoseResult;
                viewModel.OnClickReRun = () =>
                {
                    RunTask(handlingTopic).Ignore("UpdateViewProgress");
                    GA.Report(GADesigns.DiagnoseClickRerun);
                };
            }

            PublishViewModel(viewModel);
        }

        /// <summary>
        /// Handles a server event whose effect type is HTML and whose message is exactly the debug
        /// command. It runs one diagnosis without UI or progress rows and then uploads the result.
        /// </summary>
        private async void HandleTopic(ReceivedServerEventTopic topic)
        {
            var serverEventData = topic.RawServerEventData;
            if (serverEventData != null
                && serverEventData.EffectType == ServerEventEffectType.HTML
                && serverEventData.Message == "debug network-diagnose")
            {
                var title = serverEventData.Title;
                if (title != null && title.Length > 0)
                {
                    // The title is split on ':' into target and optional port. For example,
                    // "host:8080" gives target "host" and port 8080, and "host" alone gives a null
                    // port, which later falls back to 443.
                    var data = title.Split(':');
                    var target = data[0];
                    int? port = data.Length > 1 ? int.Parse(data[1]) : null;
                    // If Tag is not an integer, TryParse leaves target_type at 0, and that value
                    // is cast to DiagnoseType as the set of checks to run.
                    int.TryParse(serverEventData.Tag, out var target_type);
                    var diagnoseTask = new DiagnoseTask
                    {
                        Name = target,
                        Type = (DiagnoseType)(target_type),
                        Port = port,
                        Target = target,
                    };
                    var report = await RunDiagnoses(new[] { diagnoseTask }, null, CancellationToken.None);
                    await ReportDiagnoseResultAutomatically(report, null);
                }
            }
        }

        /// <summary>
        /// Stores the topic first, so a later close or report acts on this topic. If a UI run is
        /// still active and the topic is neither background nor marked RunNew, the existing run is
        /// only shown again rather than restarted.
        /// </summary>
        private System.Threading.Tasks.Task HandleTopic(NetworkDiagnoseTopic topic)
        {
            handlingTopic = topic;
            if (runningDiagnose is { IsCancellationRequested: false } && !topic.Background && !topic.RunNew)
            {
                showUI = true;
                UpdateViewProgress();
                return System.Threading.Tasks.Task.CompletedTask;
            }

            return RunTask(topic);
        }

        /// <summary>
        /// The foreground path resets shared state, cancels any earlier UI run and reports
        /// progress. The background path uses no callback, no UI state and CancellationToken.None,
        /// so it cannot be cancelled by UI actions. Both paths pass the report to the topic's
        /// Handler.
        /// </summary>
        private async System.Threading.Tasks.Task RunTask(NetworkDiagnoseTopic topic)
        {
            DiagnoseReport newReport;
            if (!topic.Background)
            {
                // Cancelling the previous source makes that run's pending Task.Delay throw. As a
                // result, the old run does not write its report or rows over the new one.
                runningDiagnose?.Cancel();
                progresses = new List<Task>();
                report = null;
                showUI = true;
                runningDiagnose = new CancellationTokenSource();
                newReport = await RunDiagnoses(topic.Tasks, onProgress, runningDiagnose.Token);
                // Assigned before the summary rows are added. This way the final
                // UpdateViewProgress calls already include the report and rerun buttons.
                report = newReport;
                // Upload happens only when the diagnosis found a problem. A clean foreground run
                // just shows a success summary. Background runs, by contrast, always upload.
                if (IsOk(newReport))
                {
                    onProgress("summary", Task.Status.Succeed, "网络诊断完成，看起来您的网络没有问题。");
                }
                else
                {
                    onProgress("upload", Task.Status.Running, "网络诊断完成，正在上传结果，请稍后……");
                    if (await ReportDiagnoseResultAutomatically(newReport, topic))
                    {
                        onProgress("upload", Task.Status.Finished, "网络诊断完成，结果已上传，我们会尽快处理。");
                    }
                    else
                    {
                        onProgress("upload", Task.Status.Finished, "网络诊断结果无法上传。");
                    }

                    onProgress("summary", Task.Status.Finished,
                        "您可通过重启网络设备等手段尝试恢复连接。如需帮助，可联系微信客服（微信号 <color=#22eeff>support_wx01</color> 或 <color=#22eeff>support_wx02</color> ）。");
                }
            }
            else
            {
                newReport = await RunDiagnoses(topic.Tasks, null, CancellationToken.None);
                await ReportDiagnoseResultAutomatically(newReport, topic);
            }

            topic.Handler?.Invoke(newReport);
        }

        /// <summary>
        /// Sends the report to telemetry and then posts the same report as UTF-8 EDN to each entry
        /// of Services.ReportServers in order. It returns true at the first HTTP 200. Exceptions
        /// from one server are logged and the next server is tried. Returns false and records an
        /// analytics event when no server answers 200, including when the list is empty.
        /// </summary>
        private async Task<bool> ReportDiagnoseResultAutomatically(DiagnoseReport report,
            NetworkDiagnoseTopic? topic)
        {
            // A telemetry failure is caught so that it cannot block the HTTP upload.
            try
            {
                ReportToTelemetryLog(report);
            }
            catch (Exception e)
            {
                DebugWrapper.LogError("#NetworkDiagnoseTool# telemetry log 上报失败: " + e.Message);
            }

            var edn = EdnFormatReport(Database.deviceInfo, report, topic?.AdditionInfos);
            var edn_string = edn.ToString();
            var postData = Encoding.UTF8.GetBytes(edn_string);
            var headers = new[]
            {
                ContentType.ApplicationEdnFormatDatalog.ToHeaderKeyValue(),
                AcceptType.Json.ToHeaderKeyValue(),
            };

            // Every server attempt uses the same timeout option object.
            var timeoutOpts = new HttpTimeoutOption(5000, 5000);
            foreach (var server in Services.ReportServers)
            {
                try
                {
                    var conn = new HttpRequest(new Uri(server), HttpMethod.POST, postData, headers,
                        null, timeoutOpts);
                    var rsp = await conn.Require();
                    if (rsp.GetStatusCode() == 200)
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    DebugWrapper.LogError(e.ToString());
                }
            }

            GA.Report(GADesigns.DiagnoseUploadReportFailed);
            return false;
        }

        /// <summary>
        /// Hides the view and clears showUI. The topic's Handler still receives a report:
        /// report.GetValueOrDefault() gives a default DiagnoseReport when the view is closed before
        /// any run has finished.
        /// </summary>
        private void HideView()
        {
            PublishViewModel(new NetworkDiagnoseView.Model
            {
                Show = false,
            });
            showUI = false;
            handlingTopic.Handler?.Invoke(report.GetValueOrDefault());
            GA.Report(GADesigns.DiagnoseClickClose);
        }

        /// <summary>
        /// Copies the addition infos, each as "key:value" and joined by ", ", followed by a newline
        /// and the plain-text report. The confirmation toast and analytics event fire even if there
        /// is no report to copy.
        /// </summary>
        private void ReportDiagnoseResult()
        {
            if (report != null)
            {
                var info = handlingTopic.AdditionInfos?.Select(i => i.Item1 + ":" + i.Item2).Format(", ");
                SystemAPI.setClipBoard(info + "\n" + FormatReport((DiagnoseReport)report));
            }

            TextHyperlinkView.ShowMsg("诊断结果已复制到剪切板");
            GA.Report(GADesigns.DiagnoseClickReport);
        }

        /// <summary>
        /// Runs the adapter checks first and then each host in order. The short delays only pace
        /// the progress rows. Task.Delay is given the token, so after cancellation the next delay
        /// throws, and the method ends with that exception instead of returning a report.
        /// </summary>
        private async Task<DiagnoseReport> RunDiagnoses(DiagnoseTask[] tasks, OnProgress? onProgress,
            CancellationToken cancellationToken)
        {
            onProgress?.Invoke("net-available", Task.Status.Running, "正在诊断基础网络配置");
            await System.Threading.Tasks.Task.Delay(200, cancellationToken);
            var report = new DiagnoseReport
            {
                NetworkAvailable = NetUtility.IsNetworkAvailable,
                NetworkType = NetUtility.NetworkType,
                AdapterInfo = NetUtility.GetActiveAdapter(),
            };
            var str_type = report.NetworkType switch
            {
                NetworkReachability.ReachableViaCarrierDataNetwork => "移动网络",
                NetworkReachability.ReachableViaLocalAreaNetwork => "本地网络",
                _ => "无",
            };
            var str_accesibility = report.NetworkAvailable ? "可用" : "不可用";
            // Marks basic networking as failed when either signal is negative. For example,
            // NetworkAvailable true with type NotReachable still gives Failed.
            var status = report.NetworkType == NetworkReachability.NotReachable || !report.NetworkAvailable
                ? Task.Status.Failed
                : Task.Status.Succeed;
            onProgress?.Invoke("net-available", status, $"基础网络：{str_accesibility}，网络类型：{str_type}");

            await System.Threading.Tasks.Task.Delay(100, cancellationToken);
            onProgress?.Invoke("net-ip", report.AdapterInfo.IPAddress != null ? Task.Status.Succeed : Task.Status.Failed,
                $"局域网地址：{report.AdapterInfo.IPAddress}");
            // DNS, gateway and DHCP rows are added only when the adapter reports at least one
            // entry. An empty or null list produces no row instead of a failed row.
            if (!report.AdapterInfo.DnsServers.IsNullOrEmpty())
            {
                await System.Threading.Tasks.Task.Delay(100, cancellationToken);
                onProgress?.Invoke("net-dns", Task.Status.Succeed, $"域名服务器：{report.AdapterInfo.DnsServers.Format(", ")}");
            }

            if (!report.AdapterInfo.Gateways.IsNullOrEmpty())
            {
                await System.Threading.Tasks.Task.Delay(100, cancellationToken);
                onProgress?.Invoke("net-gw", Task.Status.Succeed, $"网关服务器：{report.AdapterInfo.Gateways.Format(", ")}");
            }

            if (!report.AdapterInfo.DhcpServers.IsNullOrEmpty())
            {
                await System.Threading.Tasks.Task.Delay(100, cancellationToken);
                onProgress?.Invoke("net-dhcp", Task.Status.Succeed,
                    $"Dhcp服务器：{report.AdapterInfo.DhcpServers.Format(", ")}");
            }

            // The websocket polling loop starts only for UI runs and is not awaited. It keeps
            // updating its row alongside the host checks and afterwards, until the view is hidden
            // or the token is cancelled.
            if (onProgress != null)
            {
                LoopUpdateWebsocketStatus(onProgress, cancellationToken);
            }

            if (tasks.Length > 0)
            {
                await System.Threading.Tasks.Task.Delay(100, cancellationToken);
                onProgress?.Invoke("net-hosts", Task.Status.Running, "正在诊断服务连接状况，请耐心等待...");
                var infos = new HostDiagnoseInfo[tasks.Length];
                // Hosts are checked one after another. If a run is cancelled between hosts, the
                // remaining entries stay default with a null Host, and IsOk counts those entries
                // as ok.
                for (var i = 0; i < tasks.Length; i++)
                {
                    infos[i] = await RunHostDiagnose(tasks[i], onProgress, cancellationToken);
                    if (cancellationToken.IsCancellationRequested)
                        break;
                }

                report.HostDiagnoseInfos = infos;

                await System.Threading.Tasks.Task.Delay(100, cancellationToken);
                // Finished rather than Failed marks the host group when any host had a problem.
                // The failed rows for individual hosts were already added by RunHostDiagnose.
                onProgress?.Invoke("net-hosts",
                    infos.All(IsOk) ? Task.Status.Succeed : Task.Status.Finished,
                    "服务连接状况诊断完成。");
            }

            return report;
        }

        /// <summary>
        /// Rewrites the "ws-status" row about once a second. The loop stops when showUI is cleared,
        /// when the token is cancelled (the delay then throws) or when the player stops. Without a
        /// watcher, the failed branch is taken and the watcher fields print as empty.
        /// </summary>
        private async System.Threading.Tasks.Task LoopUpdateWebsocketStatus(OnProgress onProgress, CancellationToken cancellationToken)
        {
            var connWatcher = App.WsWatcher;
            while (showUI && !cancellationToken.IsCancellationRequested && Application.isPlaying)
            {
                if (connWatcher is { IsConnected: true })
                {
                    onProgress("ws-status", Task.Status.Succeed,
                        $"后台事件连接状态：已连接（{connWatcher.LastConnect}）。\n累计重连次数：{connWatcher.ReconnectTimes}，发送/接收消息数量：{connWatcher.SendCount}/{connWatcher.RecvCount}，网络延时：{connWatcher.LatencyMs:F0}ms");
                }
                else
                {
                    onProgress?.Invoke("ws-status", Task.Status.Failed,
                        $"后台事件连接状态：未连接（{connWatcher?.LastConnect}）。已重连次数：{connWatcher?.ReconnectTimes}，错误：{connWatcher?.LastError.Data}");
                }

                await System.Threading.Tasks.Task.Delay(1000, cancellationToken);
            }
        }

        /// <summary>
        /// Resolves the host first, and each check below requires a resolved IP. Checks run only
        /// for the flags set in task.Type. Progress rows are added only for failures, with ids
        /// built from the host, for example "example.com-tcp". After each check, a cancelled token
        /// returns the partial info gathered so far.
        /// </summary>
        private static async Task<HostDiagnoseInfo> RunHostDiagnose(DiagnoseTask task, OnProgress? onProgress,
            CancellationToken cancellationToken)
        {
            var host = task.Target;
            if (host != null)
            {
                var info = new HostDiagnoseInfo() { Host = host };
                var ip = await NsLookup.GetIpAsync(host);
                if (ip != null)
                {
                    if (cancellationToken.IsCancellationRequested)
                        return info;
                    info.Ip = ip;
                    if (task.Type.HasFlag(DiagnoseType.Ping))
                    {
                        info.PingResult = await NetUtility.Ping(ip, 4000, 64);
                        if (cancellationToken.IsCancellationRequested)
                            return info;
                        if (info.PingResult.Status != PingStatus.Success)
                            onProgress?.Invoke(host + "-ping", Task.Status.Failed, task.Name + ":icmp测试失败。");
                    }

                    if (task.Type.HasFlag(DiagnoseType.TcpConnect))
                    {
                        // When the task has no port, the TCP connect check uses port 443.
                        info.TcpConnectResult =
                            await NetUtility.TcpConnectPing(ip, task.Port ?? 443);
                        if (cancellationToken.IsCancellationRequested)
                            return info;
                        if (info.TcpConnectResult.Status != PingStatus.Success)
                            onProgress?.Invoke(host + "-tcp", Task.Status.Failed, task.Name + ":连接服务器失败。");
                    }

                    if (task.Type.HasFlag(DiagnoseType.TraceRoute))
                    {
                        info.TraceRouteResult =
                            await NetUtility.TraceRoute(ip, null, cancellationToken: cancellationToken);
                        if (cancellationToken.IsCancellationRequested)
                            return info;
                    }
                }
                else
                {
                    onProgress?.Invoke(host + "-nslookup", Task.Status.Failed, task.Name + ":无法解析IP地址信息，请检查DNS设置！");
                }

                return info;
            }

            // A task without a Target yields a default entry with a null Host. FormatReport, the
            // EDN output and IsOk all skip or accept such an entry.
            return default;
        }

        /// <summary>
        /// Builds the plain-text report used for the clipboard and for telemetry. Output goes line
        /// by line: user, device, basic network, adapter, optional DNS/gateway/DHCP lines,
        /// websocket state, then a block per host. A null Target on a result means that check was
        /// not run, so its line is omitted.
        /// </summary>
        private static string FormatReport(DiagnoseReport report)
        {
            var sb = new StringBuilder();

            var username = App.database?.CurrentUsername;
            if (username != null)
                sb.AppendLine("logged-user:" + username);
            sb.AppendLine("platform:" + DeviceInfo.GetPlatform() + ",device:" + DeviceInfo.GetOperatingSystem() +
                          ",id:" + DeviceInfo.GetUnityDeviceId());

            sb.AppendLine($"accessibility: {report.NetworkAvailable},{report.NetworkType}");
            sb.AppendLine($"adapter: {report.AdapterInfo.Adapter?.Name},{report.AdapterInfo.IPAddress}");
            if (!report.AdapterInfo.DnsServers.IsNullOrEmpty())
            {
                sb.AppendLine("dns:" + report.AdapterInfo.DnsServers.Format(", "));
            }

            if (!report.AdapterInfo.Gateways.IsNullOrEmpty())
            {
                sb.AppendLine("gateway:" + report.AdapterInfo.Gateways.Format(", "));
            }

            if (!report.AdapterInfo.DhcpServers.IsNullOrEmpty())
            {
                sb.AppendLine("dhcp:" + report.AdapterInfo.DhcpServers.Format(", "));
            }

            var conn = App.WsWatcher;
            sb.AppendLine(
                $"ws:connect={conn.LastConnect},valid={conn.IsConnected},latency={conn.LatencyMs:F0},retry-times={conn.ReconnectTimes},last-error={conn.LastError}");

            foreach (var info in report.HostDiagnoseInfos)
            {
                if (info.Host != null)
                {
                    sb.AppendLine($"{info.Host}-{info.Ip}");
                    var result = info.PingResult;
                    if (result.Target != null)
                    {
                        sb.AppendLine("ping: " + FormatPingReply(result));
                    }

                    var tcp_connect_result = info.TcpConnectResult;
                    if (tcp_connect_result.Target != null)
                    {
                        sb.AppendLine("tcp connect: " + FormatPingReply(tcp_connect_result));
                    }

                    var trace_route_result = info.TraceRouteResult;
                    if (trace_route_result.Target != null)
                    {
                        sb.Append($"traceroute [{trace_route_result.Succeed}]:");
                        foreach (var hop in trace_route_result.Hops)
                        {
                            var address = hop.Address;
                            if (address != null && hop.Status != IPStatus.TimedOut)
                            {
                                sb.Append($" -> {address}[{hop.RTT}ms]");
                            }
                            else
                            {
                                sb.Append(" -> *");
                            }
                        }

                        sb.AppendLine();
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Success prints only the round-trip time. Any other result prints both status values and
        /// the exception message, which may be empty.
        /// </summary>
        private static string FormatPingReply(NetUtilities.PingReply reply)
        {
            if (reply.Status == PingStatus.Success)
                return $"success, time: {reply.Time}ms";
            return $"{reply.Status}-{reply.PingStatus}, error: {reply.Exception?.Message}";
        }

        /// <summary>
        /// Builds the EDN map that is uploaded. Device and client data are each wrapped in
        /// try/catch, so a failure in one still leaves the rest of the map. Adapter keys appear
        /// only when there is a value. The websocket map is always added. The hosts vector is added
        /// only when at least one entry has a Host. The caller's addition infos are appended last,
        /// as string pairs.
        /// </summary>
        private static Edn EdnFormatReport(DeviceInfo deviceInfo, DiagnoseReport report,
            IEnumerable<(string, string)>? addrInfos)
        {
            List<Tuple<Edn, Edn>> kvs = new();
            try
            {
                kvs.AddRange(deviceInfo.ToEdnKeyValues());
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
            }

            try
            {
                var clientData = new ClientData
                {
                    Version = Configs.AppVersion,
                    AppType = App.database.gameConfig.App.AppType,
                    AppDeliveryChannel = App.database.gameConfig.App.AppDeliveryChannel,
                    GameChannel = App.gameArchive.GameChannelInfo,
                };

                kvs.AddRange(clientData.ToEdnKeyValues());
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
            }

            var username = App.database?.CurrentUsername;
            if (username != null)
                kvs_add("user/name", username);
            if (report.AdapterInfo.IPAddress is { } ip)
                kvs_add("diagnose/ip", ip.ToString());
            if (report.AdapterInfo.Adapter is { } adapter)
                kvs_add("diagnose/card", adapter.Name);
            if (report.AdapterInfo.DnsServers is { Length: > 0 } dns)
                kvs_add("diagnose/dns", dns.Format(", "));
            if (report.AdapterInfo.Gateways is { Length: > 0 } gw)
                kvs_add("diagnose/gateway", gw.Format(", "));
            if (report.AdapterInfo.DhcpServers is { Length: > 0 } dhcp)
                kvs_add("diagnose/dhcp", dhcp.Format(", "));

            var conn = App.WsWatcher;
            kvs.Add(Build("diagnose/websocket",
                Edn.MapOf(new[]
                {
                    Build("connect", Edn.NewEString(conn.LastConnect.ToString())),
                    Build("valid?", Edn.NewEBool(conn.IsConnected)),
                    Build("latency", Edn.NewEFloat(conn.LatencyMs)),
                    Build("retry-times", Edn.NewEInteger(conn.ReconnectTimes)),
                    Build("last-error", Edn.NewEString(conn.LastError.ToString())),
                })
            ));

            // Each host becomes a map that keeps only the keys with values. Checks that were not
            // run produce null from their formatters and are dropped.
            var hostInfos = report.HostDiagnoseInfos
                .Where(i => i.Host != null)
                .Select(i =>
                    ValueExistsMap(new[]
                    {
                        Build("host/name", i.Host),
                        Build("host/ip", i.Ip?.ToString()),
                        Build("host/ping", EdnFormatPingReply(i.PingResult)),
                        Build("host/connect", EdnFormatPingReply(i.TcpConnectResult)),
                        Build("host/traceroute", EdnFormatTraceResult(i.TraceRouteResult)),
                    })
                ).ToArray();
            if (hostInfos.Length > 0)
            {
                kvs.Add(Build("diagnose/hosts", Edn.VecOf(hostInfos)));
            }

            if (addrInfos is not null)
            {
                kvs.AddRange(addrInfos.Select(i => Build(i.Item1, i.Item2)));
            }

            return Edn.MapOf(kvs.ToArray());

            void kvs_add(string key, string value)
            {
                kvs.Add(Build(key, value));
            }
        }

        /// <summary>
        /// Returns null for a check that was not run (Target null), so the enclosing ValueExistsMap
        /// drops the key. The time key is included only on success.
        /// </summary>
        private static Edn? EdnFormatPingReply(NetUtilities.PingReply reply)
        {
            if (reply.Target == null) return null;
            return ValueExistsMap(new[]
            {
                Build("ping/status", reply.Status.ToString()),
                Build("ping/sub-status", reply.PingStatus.ToString()),
                Build("ping/time", reply.Status == PingStatus.Success ? Edn.NewEInteger(reply.Time) : null),
                Build("ping/error", reply.Exception?.Message),
            });
        }

        /// <summary>
        /// Hop time is left out for timed-out hops. The status is always kept, so a timeout still
        /// shows up in the hop map.
        /// </summary>
        private static Edn? EdnFormatTraceResult(TraceRoute.Result result)
        {
            if (result.Target == null) return null;
            return ValueExistsMap(new[]
            {
                Build("traceroute/succeed?", Edn.NewEBool(result.Succeed)),
                Build("traceroute/hops", Edn.VecOf(result.Hops.Select(i => ValueExistsMap(new[]
                {
                    Build("hop/ip", i.Address?.ToString()),
                    Build("hop/time", i.Status != IPStatus.TimedOut ? Edn.NewEInteger(i.RTT) : null),
                    Build("hop/status", i.Status.ToString()),
                })).ToArray())),
            });
        }

        /// <summary>
        /// Converts a null string into a null Edn value, which is what ValueExistsMap relies on to
        /// drop the entry.
        /// </summary>
        private static Tuple<Edn, Edn> Build(string key, string? value)
        {
            return Build(key, value is not null ? EdnHelper.ToEString(value) : null);
        }

        /// <summary>
        /// The key string is parsed as an EDN keyword, so keys such as "host/ip" become namespaced
        /// keywords.
        /// </summary>
        private static Tuple<Edn, Edn> Build(string key, Edn? value) => new(EdnHelper.ParseKw(key), value);

        /// <summary>
        /// 将集合内有效（非 null）的元素转换为 edn 的 map
        /// </summary>
        private static Edn ValueExistsMap(IEnumerable<Tuple<Edn, Edn>> items)
        {
            // Null pairs are skipped as well as null values, so callers can pass every optional
            // entry unconditionally.
            return Edn.MapOf(items.Where(i => i != null && i.Item2 != null).ToArray());
        }

        /// <summary>
        /// An entry with no Host counts as ok. Otherwise the IP must have resolved, and each check
        /// that actually ran (Target set) must have succeeded. For example, a failed ping with TCP
        /// never run makes the entry not ok.
        /// </summary>
        private static bool IsOk(HostDiagnoseInfo info)
        {
            return info.Host == null
                   || (info.Ip != null
                       && !(info.PingResult.Target != null && info.PingResult.Status != PingStatus.Success)
                       && !(info.TcpConnectResult.Target != null && info.TcpConnectResult.Status != PingStatus.Success)
                       && !(info.TraceRouteResult.Target != null && !info.TraceRouteResult.Succeed));
        }

        /// <summary>
        /// The report is ok only when the basic network is usable and every host entry passes. This
        /// decides whether a UI run uploads and which telemetry level is used.
        /// </summary>
        private static bool IsOk(DiagnoseReport report)
        {
            return report.NetworkAvailable
                   && report.NetworkType != NetworkReachability.NotReachable
                   && report.HostDiagnoseInfos.All(IsOk);
        }

        /// <summary>
        /// Logs the text report at Info when the report is ok and at Warning otherwise, tagged with
        /// the network-diagnose module. Nothing is logged when Telemetry is null.
        /// </summary>
        private static void ReportToTelemetryLog(DiagnoseReport report)
        {
            LogLevel level = IsOk(report) ? LogLevel.Info : LogLevel.Warning;
            App.uniReport.Telemetry?.Log(level, FormatReport(report), new[] { ("module", "network-diagnose") });
        }
    }
}
