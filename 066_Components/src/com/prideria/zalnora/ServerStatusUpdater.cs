/*
 * Fetches the server status JSON from a fixed address and decides which login failures warrant
 * that check. It also shows a maintenance notice. The fetch adds a timestamp parameter, parses the
 * reply into ServerStatusEventData, and returns null on any exception. Those exceptions are logged
 * unless the formatter treats them as external. On a confirmed notice, HandleServerStatus opens
 * the status's interaction target.
 */
using System;
using System.Threading.Tasks;
using Common;
using Components;
using Components.ExceptionTrack;
using Components.DataCenter.External.Sharing.Android;
using Components.Extend;
using Components.Parsers.Json;
using Components.Topic;
using com.prideria.zalnora;
using GameBase;
using GameBase.Http;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.Protocol.API.Auth;
using UniRx;
using UnityEngine;

namespace com.prideria.zalnora
{

  public class ServerStatusUpdater
  {

    public const string serverStatusConfigUrl = "http://status.example/androidApk/ServerStatusConfig.json";

    #region --Client event API event--

    /// <summary>
    /// 获取当前服务器状态
    /// </summary>
    public static async Task<ServerStatusEventData> GetServerStatusData()
    {
      try
      {
        var api = new HttpUrlEncode();
        // Current ticks as "t" make the query string differ on each call.
        api.addKeyValue("t", DateTime.Now.Ticks.ToString());
        // If the encoder returns null, an empty URL is requested instead.
        return await ObservableHttp.GetJson(api.getEncodeUrl(serverStatusConfigUrl) ?? "")
            .Select(JsonSmartParser.Parse<ServerStatusEventData>);
      }
      catch (Exception exception)
      {
        if(!ExceptionFormatter.HandledAsExternalException(exception, "ServerStatusUpdater"))
          DebugWrapper.LogExceptionWithExtraMessage(exception, "获取服务器状态配置时出现异常。");
        return null;
      }
    }

    #endregion

    #region --Checker--


    /// <summary>
    /// 登录异常是否检查服务器状态条件匹配。
    /// </summary>
    /// <param name="exp">异常</param>
    /// <returns>是否检查服务器状态</returns>
    public static bool LoginExceptionMatchCheckCondition(System.Exception exp)
    {
      // Returns false only for an AuthFailedException whose reason lies between 0 and
      // ObjectNeedEncoding; any other exception, auth or not, returns true.
      if (exp is AuthFailedException authExp )
      {
        var reason = authExp.Error;
        // 0:其他失败， 1:未登录, 2:object需要加密 (断网0)
        if ((int)reason >= 0 && (int)reason <= (int)ErrorReason.ObjectNeedEncoding)
          return false;
      }
      return true;
    }

    #endregion

    /// <summary>
    /// Shows a notice only when the status is UnderMaintenance, and returns true in exactly that case. A null
    /// status returns false.
    /// </summary>
    public static bool HandleServerStatus(ServerStatusEventData serverStatus)
    {
      ServerStatusEventData d = serverStatus;
      if (d != null && d.serverStatus == ServerStatus.UnderMaintenance)
      {
        // The confirm button uses the interaction's title, or "确认" when Interaction or its Title
        // is missing. Confirming with no Interaction passes a null target to OpenAsync.
        ConfirmationBox.ShowMessage(
            serverStatus.Message,
            (bool yes, object _) =>
            {
              if (yes)
              {
                App.openerHub.OpenAsync(serverStatus.Interaction?.OnClick);
              }
            },
            ConfirmationBoxButtons.YesNo,
            serverStatus.Interaction?.Title ?? "确认", "取消", null,
            true,
            ButtonLayoutType.OKButtonOnRight
          );
      }
      return d != null && d.serverStatus == ServerStatus.UnderMaintenance;
    }

  }
}
