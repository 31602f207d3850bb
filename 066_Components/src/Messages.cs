/*
 * Holds the user-facing strings for hints, loading prompts and chat bubbles, plus two formatters.
 * formatBombTax fills the bomb-cost template with a tax amount, and formatCardsType maps a card
 * combination to its bubble label by index.
 */
using ChinesePokerAI;
using GameBase;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Messages
{
  /// <summary>
  /// 炸弹消耗悟性提示
  /// </summary>
  public const string csBombTax_Hint = "炸弹消耗悟性：{0}";

  /// <summary>
  /// Contains a {0} placeholder for an amount supplied through String.Format.
  /// </summary>
  public const string csNotEnoughMoney = "您的悟性值已不足,你至少需要{0}悟性值继续游戏,请使用悟性道具或选择低难度区域游戏。";
  /// <summary>
  /// 加悟性
  /// </summary>
  public const string csToCoinStore = "加悟性";
  /// <summary>
  /// 退出
  /// </summary>
  public const string csBackToHome = "退出";
  /// <summary>
  /// 玩家默认所在的省市
  /// </summary>
  public const string csRoom_Player_Default_Region = "广东.深圳";

  public const string csCreateAccount = "正在创建账号，请稍候...";
  public const string csGetAccountToken = "正在获取账号权限，请稍候...";
  public const string csResetAccountPassword = "正在重置账号密码，请稍候...";
  public const string csThirdPlatformAuth = "正在请求第三方授权，请稍候...";
  public const string csThirdPlatformBindInfo = "正在查询绑定账号信息，请稍候...";
  public const string csWebRequestTip = "正在连接，请稍后...";
  public const string csSyncData = "正在获取玩家数据……";
  public const string csSyncBasicData = "正在获取基础数据……";
  public const string csProcessingAfterLogon = "正在呈现界面，请稍等……";
  public const string csLogoning = "正在登录……";
  public const string csInvalidItem = "请输入有效内容!";

  /// <summary>
  /// 简约版气泡部分: 文字气泡：
  /// 4个表示张数的用语
  /// </summary>
  public static readonly string[] csBubble_Card_Counts = new string[] { "赢了", "报单", "剩2张", "剩3张" };
  /// <summary>
  /// 11个表示牌型的用语
  /// </summary>
  public static readonly string[] csBubble_Card_Types = new string[] { "单张", "对", "三张", "炸弹", "单顺", "对顺", "三顺", "三带一", "三带二", "四带三", "飞机带翅膀" };

  /// <summary>
  /// 不要
  /// </summary>
  public const string csBubble_Fold = "不要";

  public static string formatBombTax(long tax)
  {
    // tax fills the {0} slot of csBombTax_Hint and is formatted with the current culture.
    return String.Format(csBombTax_Hint, tax);
  }

  /// <summary>
  /// 牌型，服务器没有统一的表示，故在全局定方
  /// </summary>
  /// <param name="comb"></param>
  /// <returns></returns>
  public static string formatCardsType(TCardCombination comb)
  {
    // The index from cardTypeIndex selects one of the 11 labels in csBubble_Card_Types. Negative
    // or larger values give an empty string, and 0 gives the first label.
    int index = GameImport.cardTypeIndex(comb);
    if (index < 0 || index >= Messages.csBubble_Card_Types.Length)
      return "";
    return Messages.csBubble_Card_Types[index];
  }
}
