/*
 * Holds shared constants: CardListDefaultVol, CardListDefaultSpeed, and a message format whose {0}
 * takes a required amount.
 */
using UnityEngine;
using GameBase;
using ChinesePokerAI;

/// <summary>
/// 各系统Constants类，存放各种预设常量参数，供游戏内外调用，避免参数硬编码
/// </summary>
public class Constants
{
    public const int       CardListDefaultVol   = 4;
    public const float     CardListDefaultSpeed = 0.2f;
    public const string    csNotEnoughMoney     = "您的悟性值已不足,你至少需要{0}悟性值继续游戏,请到道具商城购买道具或选择低难度区域游戏。";
}
