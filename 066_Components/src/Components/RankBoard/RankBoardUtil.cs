/*
 * Text helpers for rank events: ParsePeriodRankName splits a periodic rank name into base name and
 * period number, and GetEventTipType classifies a rank change from the previous and current
 * positions. GetCommonRankEventMessage combines that classification with the event's effect type
 * and event type to build the tip text. The message defaults to the event's own message and is
 * replaced only for the combinations the switches cover.
 */
using Components.DataCenter;
using Components.UI;
using Nornerio.CoreData.Events;
using JetBrains.Annotations;
using System.Text.RegularExpressions;
using UnityEngine;
using Cinemachine;
using UnityEngine.UI;
using TMPro;
using ViewComponents.Data;


namespace Components.RankBoard
{
    public static class RankBoardUtil
    {
        /// <summary>
        /// 是否是分期赛（需服务器返回的名称格式是：老名字(第X期)）
        /// </summary>
        /// <returns>是否分期 bool</returns>
        public static bool ParsePeriodRankName(string rankName, out string shortName, out int periodNum)
        {
            // Greedy (.+) keeps everything before the last (第N期) group; for example, 春季赛(第3期)
            // gives 春季赛 and 3. The pattern is unanchored, so text after the closing bracket is
            // ignored, and a digit run too large for int makes int.Parse throw.
            var m = Regex.Match(rankName, @"(.+)\(第(\d+)期\)");
            if (m.Success)
            {
                shortName = m.Groups[1].Value;
                periodNum = int.Parse(m.Groups[2].Value);
                return true;
            }

            // On no match the full name comes back as the short name with period 0, so callers can
            // show shortName either way.
            shortName = rankName;
            periodNum = 0;
            return false;
        }

        public enum RankTipType
        {
            Unknown,
            FirstTimeRank,
            RankRise,
            RankDown,
            OnlyScore,
        }

        public static string GetCommonRankEventMessage(
            RankEventViewModel model,
            bool supportRichText = false,
            Color highlightColor = default
        )
        {
            // Wraps a value in a rich-text color tag only when the caller asked for rich text;
            // otherwise it is plain ToString.
            string BuildText(object raw)
            {
                return supportRichText ? ColorString.ColorRichText(raw.ToString(), highlightColor) : raw.ToString();
            }

            // Missing ranks become 0: no last rank counts as a first listing, and a missing
            // current rank with last rank 4 gives 0 < 4, which is a rise.
            var tipType = GetEventTipType(model.lastRank ?? 0, model.rank ?? 0);
            // Kept as the result for any effect type, event type or tip type the switches below do
            // not cover.
            var message = model.message;
            switch (model.EffectType)
            {
                case RankEventEffectType.Default:
                    switch (model.type)
                    {
                        case ServerEventType.RankStart:
                            message = "比赛开始啦！";
                            break;
                        case ServerEventType.RankFailed:
                            message = "开赛失败啦！";
                            break;
                        case ServerEventType.RankChange:
                            // Personal wording is used only when the event's rank key equals the
                            // viewer's user name; otherwise a generic leaderboard update names the
                            // key.
                            if (model.rankKey == model.userName)
                            {
                                switch (tipType)
                                {
                                    case RankTipType.FirstTimeRank:
                                        // Default style splits the tip over two lines with \n; for
                                        // example, last rank 5 and rank 3 give a rise, and the
                                        // text ends 当前第3名。
                                        message = $"您上榜了！\n当前第{model.rank}名。";
                                        break;
                                    case RankTipType.RankRise:
                                        message = $"您排名上升了！\n当前第{model.rank}名。";
                                        break;
                                    case RankTipType.RankDown:
                                        message = $"您的排名下降了！\n当前第{model.rank}名。";
                                        break;
                                    case RankTipType.OnlyScore:
                                        message = $"您的得分变化了！\n当前得分{BuildText(model.score)}。";
                                        break;
                                }
                            }
                            else
                            {
                                message = $"排行榜更新了！\n{BuildText(model.rankKey)}排名第{model.rank}。";
                            }
                            break;
                        case ServerEventType.RankSignUp:
                            message = "比赛火热进行中\n快来参与吧！";
                            break;
                    }
                    break;
                // Strong style keeps the tip on one line and adds the score for rises, falls and
                // score changes.
                case RankEventEffectType.Strong:
                    switch (model.type)
                    {
                        case ServerEventType.RankStart:
                            message = "比赛开始啦！祝您取得好成绩，加油！";
                            break;
                        case ServerEventType.RankFailed:
                            message = "开赛失败啦！";
                            break;
                        case ServerEventType.RankChange:
                            if (model.rankKey == model.userName)
                            {
                                switch (tipType)
                                {
                                    case RankTipType.FirstTimeRank:
                                        message = $"您上榜了！当前排名第{model.rank}。";
                                        break;
                                    case RankTipType.RankRise:
                                        message = $"您排名上升了！当前第{model.rank}名，得分{model.score}。";
                                        break;
                                    case RankTipType.RankDown:
                                        message = $"您的排名下降了！当前第{model.rank}名，得分{model.score}。";
                                        break;
                                    case RankTipType.OnlyScore:
                                        message = $"您的得分变化了！当前第{model.rank}名，得分{BuildText(model.score)}。";
                                        break;
                                }
                            }
                            else
                            {
                                message = $"排行榜更新了！{BuildText(model.rankKey)}暂时排名第{model.rank}。";
                            }
                            break;
                        case ServerEventType.RankSignUp:
                            message = "比赛火热进行中，快来参与吧！";
                            break;
                    }
                    break;
                // Default3D rewrites only rank changes, always naming the rank key instead of
                // checking whether it is the viewer, and falls back to the generic update line for
                // any other tip type.
                case RankEventEffectType.Default3D:
                    if (model.type == ServerEventType.RankChange)
                    {
                        switch (tipType)
                        {
                            case RankTipType.FirstTimeRank:
                                message = $"{BuildText(model.rankKey)}上榜了！当前排名第{model.rank}。";
                                break;
                            case RankTipType.RankRise:
                                message =
                                    $"{BuildText(model.rankKey)}排名上升了！当前第{model.rank}名，得分{model.score}。";
                                break;
                            case RankTipType.RankDown:
                                message = $"{BuildText(model.rankKey)}的排名下降了！当前第{model.rank}名，得分{model.score}。";
                                break;
                            case RankTipType.OnlyScore:
                                message =
                                    $"{BuildText(model.rankKey)}的得分变化了！当前第{model.rank}名，得分{BuildText(model.score)}。";
                                break;
                            default:
                                message = $"排行榜更新了！{BuildText(model.rankKey)}暂时排名第{model.rank}。";
                                break;
                        }
                    }
                    break;
            }

            return message;
        }

        public static RankTipType GetEventTipType(long lastRank, long curRank)
        {
            // Lower numbers are better positions, so a smaller current rank is a rise; a last rank
            // of 0 means no earlier position and is checked before the comparisons, so (0, 7) is a
            // first listing.
            if (lastRank == 0) return RankTipType.FirstTimeRank;
            if (curRank < lastRank) return RankTipType.RankRise;
            if (curRank > lastRank) return RankTipType.RankDown;
            if (curRank == lastRank) return RankTipType.OnlyScore;
            return RankTipType.Unknown;
        }
    }
}
