/*
 * Builds a Clojure map of effect handlers that the Clojure side calls by keyword to reach C# app
 * services: legacy server events, hyperlink opening, hyperlink data syncing and reporting. Clojure
 * data becomes C# types through CljToCSharp, which reports field and mapping errors to the server
 * and falls back to a JSON round-trip. Before a legacy server event is handled, user balances
 * carried in it are written locally if they are newer than the stored version. Syncing collects
 * forced and ensure-only links, waits for all their data updates, then dispatches hyperlink-synced
 * back into the Clojure system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events;
using MoreMountains.NiceVibrations;
using UniRx;
using UnityEngine;
using Components.Cam;
using Components.User;
using Components.H5MiniGame;
using Components.Parsers.Json;
using UnityEngine.SceneManagement;
using Components.ServerEvent;
using Components.EntityHub;
using Nornerio.CoreData;
using GameBase.Http;
using Nornerio.Bamboo.UniReport;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Keyword = clojure.lang.Keyword;




namespace AppIntegrated {

public static class LegacySSEAndHyperlinkContext {
  /// <summary>
  /// Keywords are built once and reused for map lookups; the two-part ones such as user/balance
  /// match namespaced keys.
  /// </summary>
  private static readonly Keyword KeyEvent = Clj.Keyword("event");
  private static readonly Keyword KeyRawEvent = Clj.Keyword("raw-event");
  private static readonly Keyword KeySync = Clj.Keyword("sync");
  private static readonly Keyword KeyEnsure = Clj.Keyword("ensure");
  private static readonly Keyword KeyHyperlinkType = Clj.Keyword("hyperlink", "type");
  private static readonly Keyword KeyGameObjectId = Clj.Keyword("game-object-id");
  private static readonly Keyword KeyOpAt = Clj.Keyword("op-at");
  private static readonly Keyword KeyUserProperty = Clj.Keyword("user", "property");
  private static readonly Keyword KeyUserBalance = Clj.Keyword("user", "balance");
  private static readonly Keyword KeyUserBankBalance = Clj.Keyword("user", "bank-balance");
  private static readonly Keyword KeyUserGem = Clj.Keyword("user", "gem");
  
  /// <summary>
  /// The returned map's effect-fns entry maps effect keywords to two-argument functions taking the
  /// system and the effect data; each handler works only by side effect and returns null.
  /// </summary>
  public static object BuildContext() {
    return Clj.Map(
      // effects
      Clj.Keyword("effect-fns"), Clj.Map(
        Clj.Keyword("new-legacy-sse-event"), Clj.Fn((clojure.lang.FFunc<object, object, object>)((sys, cljEffect) => {
          // The server event payload is nested under the effect's event key.
          var cljEve = ClojureObjectConverter.Get(cljEffect, KeyEvent);
          PreSyncUserProperty(cljEve); // syncHyperlinks 会异步触发 update-user-state，必须在前面
          // The cast assumes the mapped IServerEvent is a ServerEventData; any other
          // implementation would throw InvalidCastException here.
          ServerEventData eveData = (ServerEventData) CljToCSharp<IServerEvent>(cljEve);
          Components.App.GlobalSceneCtrler.ServerEventController.HandleServerEventData(eveData);
          return null;
        })),
        Clj.Keyword("open-legacy-hyperlink"), Clj.Fn((clojure.lang.FFunc<object, object, object>)((sys, cljLink) => {
          OpenLegacyHyperlink(cljLink);
          return null;
        })),
        Clj.Keyword("sync-hyperlink"), Clj.Fn(
          (clojure.lang.FFunc<object, object, object>) ((sys, cljEffect) => {
            SyncHyperlink(cljEffect);
            return null;
          })
        ),
        Clj.Keyword("report"), Clj.Fn(
          (clojure.lang.FFunc<object, object, object>) ((_, cljEffect) => {
            // The whole effect map is sent as the client event, without reshaping.
            ObservableHttp.ForceRun(
              Components.ServerEvent.ClientSendEventComm.SendCljEvent(cljEffect)
            );
            return null;
          })
        ),
        Clj.Keyword("effect", "report-ga"), Clj.Fn(
          (clojure.lang.FFunc<object, object, object>) ((_, effect) => {
            // Only a sequence effect is reported, each element turned into a string by ToGAStr;
            // any other shape is ignored.
            if (effect is IEnumerable<object> effects)
              Components.App.uniReport.Report(
                effects.Select(ToGAStr).ToArray(),
                0
              );
            return null;
          })
        )
      )
    );
  }
  
  /// <summary>
  /// Exceptions are reported by type name and other values by ToString, with every colon removed,
  /// so keyword text such as :level/up becomes level/up; null stays null.
  /// </summary>
  private static string ToGAStr(object o) {
    return (o is Exception e ? e.GetType().Name : o?.ToString())?.Replace(":", null);
  }
  
  /// <summary>
  /// Writes balance, bank balance and gem from the event's user/property map into local user data,
  /// but only when op-at is strictly newer than UserInfoVersion: op-at 120 against version 100
  /// applies, while op-at 100 is skipped as stale.
  /// </summary>
  private static void PreSyncUserProperty(object eve) {
    var property = ClojureObjectConverter.Get(eve, KeyUserProperty);
    var opAt = ClojureObjectConverter.Get(eve, KeyOpAt);
    if (property == null || opAt == null) return;
    var userData = Components.App.database.UserData;
    if (userData == null) return;
    var time = ClojureObjectConverter.CastLong(opAt, 0);
    if (time <= userData.UserInfoVersion) return;
    
    var dataApplied = false;
    var balance = ClojureObjectConverter.Get(property, KeyUserBalance);
    if (balance != null) {
      // balance goes to the Wuxing setter and bank-balance to the coin setter; each field is
      // applied on its own, so a partial property map updates only what it carries.
      userData.SetWuxingLocally(ClojureObjectConverter.CastLong(balance, 0));
      dataApplied = true;
    }
    
    var bankBalance = ClojureObjectConverter.Get(property, KeyUserBankBalance);
    if (bankBalance != null) {
      userData.SetCoinLocally(ClojureObjectConverter.CastLong(bankBalance, 0));
      dataApplied = true;
    }
    
    var gem = ClojureObjectConverter.Get(property, KeyUserGem);
    if (gem != null) {
      userData.SetGemLocally(ClojureObjectConverter.CastLong(gem, 0));
      dataApplied = true;
    }
    
    // The user info view is refreshed once, and only if at least one field was written.
    if (!dataApplied) return;
    Components.App.GlobalSceneCtrler.userCtrler.RefreshUserInfo();
  }
  
  /// <summary>
  /// Known link types are dispatched by keyword name; most cases return, while the ones that break
  /// continue to the generic conversion and opener below.
  /// </summary>
  private static void OpenLegacyHyperlink(object cljLink) {
    var linkType = ClojureObjectConverter.Get(cljLink, KeyHyperlinkType);
    var linkTypeName = ClojureObjectConverter.CastKeyword(linkType)?.Name;
    switch (linkTypeName) {
      case "bridge-view":
        BridgeViewContext.ShowBridgeView(cljLink);
        return;
      case "game-object-view":
        var gameObjectKeyword = ClojureObjectConverter.Get(cljLink, KeyGameObjectId);
        // The keyword's string form is the tag lookup key; a missing id or an unregistered object
        // makes this case do nothing.
        var gameObjectId = ClojureObjectConverter.CastKeyword(gameObjectKeyword)?.ToString();
        if (
          gameObjectId != null
          && GameObjectIdTag.TryGet(gameObjectId, out var _gameObject)
        ) {
          _gameObject.GetComponent<AppIntegrated.GameObjectBridge.IGameObjectView>()
            .Refresh(cljLink);
        }
        return;
      case "view-queue":
        ViewQueueContext.Enqueue(cljLink);
        return;
      case "legacy-db":
        LegacyDBContext.Run(cljLink);
        break;
      case "vibration":
        MMVibrationManager.RunVibration(cljLink);
        return;
      case "camera":
        CameraManager.UpdateCamera(cljLink);
        return;
      case "avatar-anim":
        // When an interaction object is present, the animation is left to the generic opener path
        // below.
        if (ClojureObjectConverter.Get(cljLink, Clj.Keyword("avatar-anim", "interaction-object")) == null) {
          // 无交互对象时手动播放动画
          Components.HyperlinkOpeners.AvatarAnimHyperlinkOpener.OpenWithoutInteraction(cljLink);
        }
        break;
      case "nornerio-2d":
        Home3D.NORNERIO2D.GoToNORNERIO2D();
        return;
      case "h5-mini-game":
        // Only a successfully created mini game is opened; otherwise nothing happens for this
        // link.
        if (H5MiniGameHyperlinkOpener.TryCreateFromLegacy(cljLink, out var miniGame, out var fallbackUrl)) {
          Components.App.openerHub.OpenAsync(miniGame);
        }
        return;
    }

    // Any other type is mapped to a C# IHyperlink: game links also get the raw Clojure link, audio
    // links fall back to the opener hub when the audio opener declines, and everything else goes
    // straight to the hub.
    var hyperlink = CljToCSharp<IHyperlink>(cljLink);
    switch (hyperlink) {
      case GameHyperlink gameHyperlink:
        // 这里获取到的 hyperlink 是新创建的，缺少 legacy 属性，手动传入，如后续有新增相关开发，应优化该逻辑
        Components.App.GameHyperlinkOpener.OpenAsync(gameHyperlink, cljLink);
        return;
      case AudioHyperlink audioHyperlink:
        if (Components.HyperlinkOpeners.AudioHyperlinkOpener.TryOpenHyperlink(cljLink))
          return;
        break;
    }
    Components.App.openerHub.OpenAsync(hyperlink);
  }

  /// <summary>
  /// Lazily maps each Clojure link to an IHyperlink; with force false, links the data updater
  /// already finds in the database are dropped, so ensure-only links sync only when missing.
  /// </summary>
  internal static IEnumerable<IHyperlink> SelectHyperlinks(object links, bool force) {
    return ClojureObjectConverter.CastEnumerable(links)
      .Select(CljToCSharp<IHyperlink>)
      .Where(l => force || (!Components.App.dataUpdater
        .HitInDatabase(l)));
  }
  
  /// <summary>
  /// Runs the forced and ensure link syncs in parallel, with ToHashSet merging links that appear in
  /// both lists; the finally block dispatches hyperlink-synced with the original raw event whether
  /// the syncs succeed or fail, so the Clojure side gets its completion event either way.
  /// </summary>
  private static async void SyncHyperlink(object cljEffect) {
    try {
      await Task.WhenAll(
        SelectHyperlinks(ClojureObjectConverter.Get(cljEffect, KeySync), true) // 强制同步的资源
          .Concat(SelectHyperlinks(ClojureObjectConverter.Get(cljEffect, KeyEnsure), false)) // 普通 Ensure 的资源
          .ToHashSet().Select(hyperlink => Components.App.dataUpdater.SyncHyperlinkData(hyperlink).ToTask()).ToArray()
      );
    }
    finally {
      Components.App.CljSystem.Dispatch(Clj.Map(
        Clj.Keyword("event-id"), Clj.Keyword("hyperlink-synced"),
        Clj.Keyword("raw-event"), ClojureObjectConverter.Get(cljEffect, KeyRawEvent)
      ));
    }
  }
  
  // 可以抛异常，逻辑最外层会处理
  private static T CljToCSharp<T>(object cljObj) {
    try {
      // Field-level problems go through the callback and are reported without stopping the
      // mapping; only an exception from the mapping itself reaches the catch.
      return ClojureMapper.MapTo<T>(cljObj, (e, key, value, type) => {
        ReportParseException($"Invalid {key} = {value} {e.Message} in {type}", cljObj);
      });
    }
    catch (Exception e) {
      ReportParseException($"Map err {e.Message} in {typeof(T)}", cljObj);
      // The fallback writes the object as JSON with non-ASCII characters escaped and parses that
      // into T, so a failure there propagates to the caller.
      var jsonStr = ClojureObjectConverter.CastString(
        Clj.Var("clojure.data.json", "write-str")
          .invoke(cljObj, Clj.Keyword("escape-unicode"), true)
      );
      return JsonSmartParser.Parse<T>(jsonStr);
    }
  }
  
  /// <summary>
  /// Sends an action/exception event with id parse-event-error, carrying the message as the
  /// statistic id and the raw object alongside.
  /// </summary>
  private static void ReportParseException(string errContext, object rawEvent) {
    ObservableHttp.ForceRun(Components.ServerEvent.ClientSendEventComm.SendCljEvent(Clj.Map(
      Clj.Keyword("type"), Clj.Keyword("action", "exception"),
      Clj.Keyword("action", "id"), Clj.Keyword("action.exception", "parse-event-error"),
      Clj.Keyword("event", "statistic-id"), errContext,
      Clj.Keyword("raw-event"), rawEvent
    )));
  }
}

}
