/*
 * Builds a map of design-namespaced lookup functions that the Clojure side calls to read per-user
 * game settings from App.database. Each function takes a username, casts it to a string to index
 * UserInfos, and converts the found setting to a Clojure keyword, map or boolean; the face style
 * function takes no arguments and reads the current user instead. When a user or its info is
 * missing, most lookups return null, while gender falls back to male, the invalid-card-gray flag
 * to false and the out-card effect to the default value's keyword.
 */
using System.Collections.Generic;
using System.Linq;
using Components;
using Components.Extend;
using Components.UserStoreInfo;
using Nornerio.ClojureTool;
using Components.Parsers.Json;
using PokerGames.Common.GameAssistant;
using PokerGames.Common.Room;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends.PokerFaceStyle;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.User;
using UnityEngine;

namespace AppIntegrated {

public static class NewGameContext {
  /// <summary>
  /// Returned by GetUserGender when no gender can be read.
  /// </summary>
  private static readonly object KeyMale = Clj.Keyword("user.avatar-gender", "male");
  /// <summary>
  /// Keys of the map built by GetUserPickCardAssistant, one per assistant option.
  /// </summary>
  private static readonly object KeyPcaEnable = Clj.Keyword("pick-card-assistant", "enable?");
  private static readonly object KeyPcaGroupSelection = Clj.Keyword("pick-card-assistant", "group-selection?");
  private static readonly object KeyPcaGpFirstLead = Clj.Keyword("pick-card-assistant", "group-first-leading?");
  private static readonly object KeyPcaGpFirstFollow = Clj.Keyword("pick-card-assistant", "group-first-following?");
  private static readonly object KeyPcaAvoidRare = Clj.Keyword("pick-card-assistant", "avoid-rare?");
  private static readonly object KeyPcaSlidingUpdate = Clj.Keyword("pick-card-assistant", "sliding-update-picked?");

  private const string NsPca = "pick-card-assistant";

  /// <summary>
  /// Arities differ by the FFunc casts: one argument for most lookups, two for the out-card effect
  /// and none for the face style.
  /// </summary>
  public static object BuildContext() {
    return Clj.Map(
      Clj.Keyword("design", "f-user-region-id"), Clj.Fn((clojure.lang.FFunc<object, object>) GetUserRegionId),
      Clj.Keyword("design", "f-user-gender"), Clj.Fn((clojure.lang.FFunc<object, object>) GetUserGender),
      Clj.Keyword("design", "f-user-pick-card-assistant"), Clj.Fn((clojure.lang.FFunc<object, object>) GetUserPickCardAssistant),
      Clj.Keyword("design", "f-user-invalid-card-gray"), Clj.Fn((clojure.lang.FFunc<object, object>) GetUserInvalidCardGray),
      Clj.Keyword("design", "f-user-straight-flush-assistant"), Clj.Fn((clojure.lang.FFunc<object, object>) GetUserStraightFlushAssistant),
      Clj.Keyword("design", "f-poker-face-style"), Clj.Fn((clojure.lang.FFunc<object>) GetCardFaceStyle),
      Clj.Keyword("design", "f-user-out-card-effect"), Clj.Fn((clojure.lang.FFunc<object, object, object>) GetUserOutCardEffect)
    );
  }

  private static object GetUserRegionId(
    object username) {
    return App.database.UserInfos[ClojureObjectConverter.CastString(username)]
      ?.UserInfo?.region?.Id;
  }

  private static object GetUserGender(object username) {
    return App.database.UserInfos[ClojureObjectConverter.CastString(username)]?.UserInfo
             ?.avatarGender.ToCommFieldKeyword() ?? KeyMale;
  }

  private static object GetUserOutCardEffect(object username, object actionSceneKey) {
    // A null scene key becomes StoredGameActionScene.None; otherwise the Clojure value is mapped
    // to the scene type.
    StoredGameActionScene actionScene = actionSceneKey != null
      ? ClojureMapper.MapTo<StoredGameActionScene>(actionSceneKey)
      : StoredGameActionScene.None;
    // Missing user or prop info leaves the nullable result empty, and GetValueOrDefault turns it
    // into the type's default, whose keyword is returned instead of null.
    return (App.database.UserInfos[ClojureObjectConverter.CastString(username)]?.PropInfo
      ?.GetValidGameAction(App.database, actionScene)).GetValueOrDefault().ToCommFieldKeyword();
  }
  
  private static object GetUserPickCardAssistant(object username) {
    UserPropInfo? propInfo = App.database.UserInfos[ClojureObjectConverter.CastString(username)]?.PropInfo;
    // The six assistant flags are copied into a namespaced map; no prop info or no assistant gives
    // null.
    PickCardAssistant? assistant = propInfo != null ? GameAssistantFactory.GetPickCardAssistant(propInfo) : null;
    return assistant == null ? null : Clj.Map(
      KeyPcaEnable, (assistant.IsEnable),
      KeyPcaGroupSelection, (assistant.IsGroupSelection),
      KeyPcaGpFirstLead, (assistant.IsGroupFirstWhenLeading),
      KeyPcaGpFirstFollow, (assistant.IsGroupFirstWhenFollowing),
      KeyPcaAvoidRare, (assistant.IsAvoidRareCards),
      KeyPcaSlidingUpdate, (assistant.IsSlidingUpdatePicked)
    );
  }

  private static object GetUserInvalidCardGray(object username) {
    UserPropInfo? propInfo = App.database.UserInfos[ClojureObjectConverter.CastString(username)]?.UserInfo;
    // True only when a valid assistant item has the InvalidCardGray feature; a missing user gives
    // false.
    return propInfo?.GetValidGameAssistantItems(App.database)
      .Any(seed => seed.Feature == GameAssistantFeatures.InvalidCardGray) ?? false;
  }
  
  private static object GetUserStraightFlushAssistant(object username) {
    UserPropInfo? propInfo = App.database.UserInfos[ClojureObjectConverter.CastString(username)]?.UserInfo;
    // The straight flush assistant setting is returned as a keyword, or null when the user has no
    // info.
    return propInfo != null ? GameAssistantFactory.GetStraightFlushAssistant(propInfo)
      .ToCommFieldKeyword() : null;
  }

  private static object GetCardFaceStyle() {
    UserPropInfo? propInfo = App.database.UserInfos[App.database.CurrentUsername]?.PropInfo;
    // The current user's newest valid poker face style item decides the style; when none is found,
    // null is returned.
    UserPokerFaceStyleItemSeed? seed = propInfo?.GetNewestValidStoredItem<UserPokerFaceStyleItemSeed>(App.database);
    return seed?.PokerFaceStyleType.ToCommFieldKeyword();
  }
}

}
