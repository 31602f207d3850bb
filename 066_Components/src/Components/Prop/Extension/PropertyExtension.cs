/*
 * Extension methods that turn prop data into display text and display modes.
 * PropertyRewardExtension names reward and stored-item types and composes a reward's title from
 * its amounts and item seeds. It also describes validity periods against the prop server clock,
 * App.database.NowMsInPropSvr. InteractionExtension checks an interaction's show window and
 * platforms. PropertyExtension maps a numeric effect level to a PropEffectMode and checks a prop's
 * minimum app version. No state is kept here, but time-based results change as the server clock
 * moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Components.PropSystem;
using Components.Update;
using Nornerio.Bamboo;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends.Audio;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using UnityEngine;

namespace Components.Prop.Extension
{
    public static class PropertyRewardExtension
    {
        public const string GenderRewardName = "性别";
        /// <summary>
        /// Appended after the amount when GetName describes honor experience.
        /// </summary>
        public const string HonorExperienceRewardName = "荣誉经验";
        
        /// <summary>
        /// storedItemType only matters for store: audioRight gives "音频", and any other
        /// stored-item type falls back to "未知", the same as unlisted reward types.
        /// </summary>
        public static string GetRewardName(this PropertyRewardType type,
            StoredItemType storedItemType = StoredItemType.Null)
        {
            switch (type)
            {
                case PropertyRewardType.gem:
                    return "宝石";
                case PropertyRewardType.wuxing:
                    return "悟性";
                case PropertyRewardType.goods:
                    return "实物";
                case PropertyRewardType.telephoneCharge:
                    return "话费";
                case PropertyRewardType.task:
                    return "任务";
                case PropertyRewardType.redPacket:
                    return "红包";
                case PropertyRewardType.nickName:
                    return "别名";
                case PropertyRewardType.experience:
                    return "经验";
                case PropertyRewardType.lottery:
                    return "随机奖励";
                case PropertyRewardType.seed:
                    return "嵌套";
                case PropertyRewardType.store:
                    return storedItemType == StoredItemType.audioRight ? "音频" : "未知";
                default:
                    return "未知";
            }
        }
        
        
        /// <summary>
        /// A non-empty seed Name wins; otherwise the generic stored-item type label is used, so two
        /// unnamed seeds of one type give the same text.
        /// </summary>
        public static string GetUserItemRewardName(this IUserItemSeed seed)
        {
            if (!string.IsNullOrEmpty(seed.Name)) return seed.Name;
            return GetRewardName(seed.Type);
        }
        
        /// <summary>
        /// The two table-edge types share one label, as do the two avatar body types. Null and any
        /// unlisted type give 未知物品.
        /// </summary>
        public static string GetRewardName(this StoredItemType type)
        {
            switch (type)
            {
                case StoredItemType.gameAction:
                    return "游戏动作";
                case StoredItemType.camera:
                    return "新镜头";
                case StoredItemType.halo:
                    return "光环";
                case StoredItemType.honor:
                    return "荣誉称号";
                case StoredItemType.gameRight:
                    return "游戏钥匙";
                case StoredItemType.tableTopMat:
                    return "桌面";
                case StoredItemType.tableTopImg:
                    return "桌纹";
                case StoredItemType.tableEdgeMat:
                case StoredItemType.tableEdgeImg:
                    return "桌边";
                case StoredItemType.tableAtmosphere:
                    return "气氛";
                case StoredItemType.countdownTimer:
                    return "计时器";
                case StoredItemType.roomTheme:
                    return "房间主题";
				case StoredItemType.roomSkybox:
					return "房间天空";
                case StoredItemType.clothesUpper:
                    return "上装";
                case StoredItemType.clothesLower:
                    return "下装";
				case StoredItemType.clothesShoes:
					return "鞋子";
                case StoredItemType.avatarHair:
                    return "发型";
                case StoredItemType.avatarFace:
                    return "脸型";
                case StoredItemType.avatarBodyUpper:
                case StoredItemType.avatarBodyLower:
                    return "身体";
                case StoredItemType.avatarDecoration:
                    return "饰品";
                case StoredItemType.chatRight:
                    return "畅聊工具";
                case StoredItemType.mahjongTheme:
                    return "麻将牌主题";
                case StoredItemType.ziPaiCardTheme:
                    return "字牌主题";
                case StoredItemType.audioRight:
                    return "新音频";
                case StoredItemType.match3PieceTheme:
                    return "新消消乐元素主题";
                case StoredItemType.homeCourt:
                    return "新主场标题";
                case StoredItemType.gameAssistant:
                    return "游戏助手";
                case StoredItemType.storyboardRight:
                    return "特写效果";
                case StoredItemType.twoFactorAuthentication:
                    return "安全验证";
                case StoredItemType.mahjongLayout:
                    return "麻将布局配置";
                case StoredItemType.hostEffect:
                    return "主场特效";
                case StoredItemType.pokerFaceStyle:
                    return "牌面样式";
                case StoredItemType.Null:
                default:
                    return "未知物品";
            }
        }
        
        public static string GetName(this PropertyReward propReward)
        {
            // Any non-null name is returned as is, even an empty one; only null falls through to
            // the type-based text.
            if (propReward.name != null) return propReward.name;
            switch (propReward.type)
            {
                case PropertyRewardType.wuxing:
                    return string.Format("{0}悟性", propReward.wuxingAmount);
                case PropertyRewardType.gem:
                    return string.Format("{0}宝石", propReward.gemAmount);
                case PropertyRewardType.store:
                    // The HashSet drops repeated labels, so two seeds with the same display name
                    // appear once. The join follows HashSet enumeration order, which is not
                    // guaranteed to match insertion order.
                    var infos = new HashSet<string>();
                    // Gender Null adds nothing; any non-Null value other than Female is labelled
                    // 男性角色.
                    if (propReward.avatarGender != StoredAvatarGenderType.Null)
                        infos.Add(propReward.avatarGender == StoredAvatarGenderType.Female ? "女性角色" : "男性角色");
                    // For example, honorExperience 50 adds "50荣誉经验"; zero or negative adds
                    // nothing.
                    if (propReward.honorExperience > 0)
                        infos.Add(string.Format("{0}{1}", propReward.honorExperience, HonorExperienceRewardName));
                    foreach (var seed in propReward.GetSafeItemSeeds())
                    {
                        infos.Add(GetUserItemRewardName(seed));
                    }
                    var itemDescs = Formatter.FormatEnumerable(infos, es => es, ",", string.Empty);
                    // With no gender, no honor experience and no seeds, the set is empty and 未知物品
                    // is returned instead of an empty string.
                    return infos.Count <= 0 ? "未知物品" : itemDescs;
                case PropertyRewardType.goods:
                    return "实物奖励";
                case PropertyRewardType.telephoneCharge:
                    // Amounts are in hundredths: 1050 gives 10.5元话费卡, and 1000 gives 10元话费卡
                    // because 0.## drops trailing zeros.
                    return string.Format("{0:0.##}元话费卡",  (propReward.phoneRedeemAmout/ 100.0));
                case PropertyRewardType.task:
                    return "任务";
                case PropertyRewardType.lottery:
                    return "随机奖励";
                case PropertyRewardType.seed:
                    return propReward.seed?.name ?? "未知道具";
                case PropertyRewardType.redPacket:
                    // Same hundredths scaling as the phone charge: 99 gives 0.99元红包.
                    return string.Format("{0:0.##}元红包",  (propReward.redPacketAmount/ 100.0));
                case PropertyRewardType.nickName:
                    return string.Format("别名");
                case PropertyRewardType.experience:
                    // The experience game is turned into a config name. If GameConfig has no
                    // config by that name, the text omits the short game name, e.g. 30经验.
                    var configName = GameSigns.GetGameSign(propReward.experienceGame);
                    var gameConfig = GameConfig.Instance().GetConfig(configName);
                    if (gameConfig != null)
                        return string.Format("{0}{1}经验", gameConfig.ShortGameName,propReward.experienceAmount);
                    return string.Format("{0}经验", propReward.experienceAmount);
                default:
                    return "未知奖励";
            }
        }
    
        public static StoredItemType GetStoredItemType(this PropertyReward reward)
        {
            // Only the first seed's type counts; when there are no seeds the result is Null.
            return reward.GetSafeItemSeeds().FirstOrDefault()?.Type ?? StoredItemType.Null;
        }
        public static bool IsPreviewable(this PropertyReward reward)
        {
            if (RewardPreview.RewardPreviewConfig.Instance == null) return false;
            // GetStoredItemType is evaluated again for each config entry checked, and a reward
            // with no seeds matches only a config whose type is Null.
            return RewardPreview.RewardPreviewConfig.Instance.configs.Any(x => x.type == reward.GetStoredItemType());
        }
        

        /// <summary>
        /// 只返回奖品有效期描述，如果奖励不含此类信息，则返回空字符串
        /// </summary>
        public static string GetPropRewardValidPeriodDesc(this PropertyReward reward)
        {
            // Only the first seed that implements IUserItemLimitation is considered; later limited
            // seeds are ignored.
            var itemWithLimitation = reward.GetSafeItemSeeds().FirstOrDefault(x => x is IUserItemLimitation) as IUserItemLimitation;
            if (itemWithLimitation != null)
            {
                // A non-empty ExpireDescription overrides all computed text.
                if (!string.IsNullOrEmpty(itemWithLimitation.ExpireDescription))
                    return itemWithLimitation.ExpireDescription;

                var duration = itemWithLimitation.DurationMs;
                // Negative durations and long.MaxValue produce empty text, as do rewards without a
                // limited item.
                if (duration < 0 || duration == long.MaxValue) return string.Empty;
                var result = AutoLineWarpValidPeriodDesc(itemWithLimitation.StopType, itemWithLimitation.DurationMs);
                // An Unknown stop type returns null, unlike the empty string of the other
                // no-description cases, so callers may receive either.
                switch (itemWithLimitation.StopType)
                {
                    case TimeType.Unknown:
                        return null;
                    case TimeType.Duration:
                        return result + "有效期";
                    default:
                        return result + "过期";
                }
            }
            else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Gives the same core text as the reward description but without the 有效期 or 过期 suffix, and
        /// with every space removed, including the trailing padding added by the duration and date
        /// formats.
        /// </summary>
        internal static string GetValidPeriodDesc(TimeType type, long duration)
        {
            return AutoLineWarpValidPeriodDesc(type, duration).Replace(" ", "");
        }

        /// <summary>
        /// Duration treats the value as a span; Absolute treats it as an absolute time; every
        /// other type adds it as an offset to the beginning of its period.
        /// </summary>
        private static string AutoLineWarpValidPeriodDesc(TimeType type, long duration)
        {
            switch (type)
            {
                case TimeType.Unknown:
                    return string.Empty;
                case TimeType.Duration:
                    return FriendlyDurationDesc(duration);
                case TimeType.Absolute:
                    // An Absolute value is converted straight to a DateTime and formatted in the
                    // absolute style, which adds the month to other-year dates and the hour to
                    // other-day dates.
                    return FriendlyAbsoluteTimeDesc(duration.TimeSpanToDateTime(), true);
                default:
                    // For example, WithDay with 3600000 ms is one hour after today's midnight by
                    // the prop server clock, formatted without the absolute-style extras.
                    return
                        FriendlyAbsoluteTimeDesc(
                            type.GetPeriodBeginning().AddMilliseconds(duration), false);
            }
        }

        static string FriendlyDurationDesc(long duration)
        {
            // The four tags label days, hours, minutes and seconds. Minutes use 分 only when the
            // hours component (0–23) is non-zero, so one day and five minutes uses 分钟.
            var span = TimeSpan.FromMilliseconds(duration);
            var rawStr = span.FriendlyShortTimeSpan(degree: 4, tag: new[] { "天", "小时", span.Hours > 0 ? "分" : "分钟", "秒" });
            // Texts of four or more characters get a trailing space; GetValidPeriodDesc later
            // strips it.
            if (rawStr.Length >= 4)
                rawStr += " ";
            return rawStr;
        }

        /// <summary>
        /// Start of the current period of a with-type (year, month, week from Monday, day, hour,
        /// minute, second) on the prop server's clock; other types start at the Unix epoch.
        /// </summary>
        static DateTime GetPeriodBeginning(this TimeType type)
        {
            // Period starts come from the prop server's time, not the device clock.
            var now = App.database.NowMsInPropSvr.TimeSpanToDateTime();
            switch (type)
            {
                case TimeType.WithYear: return new DateTime(now.Year, 1, 1);
                case TimeType.WithMonth: return new DateTime(now.Year, now.Month, 1);
                // Shifts Sunday=0..Saturday=6 to Monday=0..Sunday=6: a Wednesday (3) goes back
                // (3+6)%7=2 days, and a Sunday (0) goes back 6 days.
                case TimeType.WithWeek: return now.Date.AddDays(-(((int) now.DayOfWeek + 6) % 7));
                case TimeType.WithDay: return now.Date;
                case TimeType.WithHour: return now.Date.AddHours(now.Hour);
                case TimeType.WithMinute: return now.Date.AddHours(now.Hour).AddMinutes(now.Minute);
                case TimeType.WithSecond: return now.Date.Add(new TimeSpan(now.Hour, now.Minute, now.Second));
                default: return 0L.TimeSpanToDateTime();
            }
        }

        static string FriendlyAbsoluteTimeDesc(DateTime time, bool absoluteTimeType)
        {
            var now = App.database.NowMsInPropSvr.TimeSpanToDateTime();
            // For a different year, dates less than 31 days ahead, including any past date, show
            // the full date; later dates show only the year (with the month for the absolute
            // style). A different month or day shows month and day (plus the hour for the absolute
            // style). The same day with a different hour or minute shows HH:mm; otherwise seconds
            // are shown as well.
            return time.ToString
            (
                time.Year != now.Year ? time-now < TimeSpan.FromDays(31) ? "yyyy/M/d " : absoluteTimeType ? "yyyy年M月 " : "yyyy年" :
                time.Month != now.Month || time.Day != now.Day ? absoluteTimeType ? "M月d日 H点" : "M月d日" :
                time.Hour != now.Hour || time.Minute != now.Minute ? "HH:mm" : "HH:mm:ss "
            );
        }
    }

    public static class InteractionExtension
    {
        public static bool InteractionCanBeShowed(this PropertyInteraction interaction)
        {
            // Both bounds are exclusive, so an interaction is hidden at exactly showFrom or
            // showTo; the server time is read once per bound.
            return interaction.showFrom < App.database.NowMsInPropSvr &&
                   interaction.showTo > App.database.NowMsInPropSvr &&
                   FeatureConfig.IsInPlatformRange(interaction.platforms);
        }
    }

    public static class PropertyExtension
    {
        /// <summary>
        /// Bands are tested top to bottom, so -12 and -11 must come before the ≤-8 band that would
        /// also catch them. For example: -20 gives NegativeWindowLv2, -5 NegativePackage, 0 to 3
        /// Hide, 7 TipLv1, and 12, 13 and 16 up WindowLv2.
        /// </summary>
        public static PropEffectMode EffectMode(this Property prop, TaskProgressEvent taskEvent = null)
        {
            if(prop.effectLevel == -12) return PropEffectMode.NegativeAriseFromHaloStrong;
            if(prop.effectLevel == -11) return PropEffectMode.NegativeAriseFromHaloNormal;
            if (prop.effectLevel <= -8) return PropEffectMode.NegativeWindowLv2;
            if (prop.effectLevel <= -3) return PropEffectMode.NegativePackage;
            if (prop.effectLevel <= -2) return PropEffectMode.NegativeWindow;
            if (prop.effectLevel <= -1) return PropEffectMode.NegativeTip;
            if (prop.effectLevel < 4) return PropEffectMode.Hide;
            if (prop.effectLevel < 8)
            {
                // The task event changes the mode only for levels 4 to 11.
                if (taskEvent != null) return PropEffectMode.TaskRewardTip;
                return prop.effectLevel >= 7 ? PropEffectMode.TipLv1 : PropEffectMode.Tip;
            }
            if (prop.effectLevel < 12)
            {
                if (taskEvent != null) return PropEffectMode.TaskRewardWindow;
                return prop.effectLevel >= 11 ? PropEffectMode.WindowLv1 : PropEffectMode.Window;
            }
            if (prop.effectLevel == 14) return PropEffectMode.AriseFromHaloNormal;
            if (prop.effectLevel == 15) return PropEffectMode.AriseFromHaloStrong;
            return PropEffectMode.WindowLv2;
        }

        /// <summary>
        /// With a halo store id, the level only picks halo strength: below -11 strong negative, -11
        /// to -1 normal negative, 0 to 14 normal, 15 up strong. Without one, the result is the same
        /// as EffectMode with no task event.
        /// </summary>
        public static PropEffectMode EffectMode(this Property prop, string haloStoreId)
        {
            if (haloStoreId != null)
            {
                if(prop.effectLevel < -11) return PropEffectMode.NegativeAriseFromHaloStrong;
                if(prop.effectLevel < 0) return PropEffectMode.NegativeAriseFromHaloNormal;
                if (prop.effectLevel < 15) return PropEffectMode.AriseFromHaloNormal;
                return PropEffectMode.AriseFromHaloStrong;
            }
            return EffectMode(prop);
        }

        /// <summary>
        /// Uses the same negative bands and 14/15 halo cases as EffectMode, but every other level,
        /// including 12, 13 and 16 up, maps to Package.
        /// </summary>
        public static PropEffectMode PackageEffectMode(this Property prop)
        {
            if (prop.effectLevel == -12) return PropEffectMode.NegativeAriseFromHaloStrong;
            if (prop.effectLevel == -11) return PropEffectMode.NegativeAriseFromHaloNormal;
            if (prop.effectLevel <= -8) return PropEffectMode.NegativeWindowLv2;
            if (prop.effectLevel <= -3) return PropEffectMode.NegativePackage;
            if (prop.effectLevel <= -2) return PropEffectMode.NegativeWindow;
            if (prop.effectLevel <= -1) return PropEffectMode.NegativeTip;
            if (prop.effectLevel <= 3 || prop.effectLevel >= 4 && prop.effectLevel < 8 || prop.effectLevel >= 8 && prop.effectLevel < 12)
                return PropEffectMode.Package;
            if (prop.effectLevel == 14) return PropEffectMode.AriseFromHaloNormal;
            if (prop.effectLevel == 15) return PropEffectMode.AriseFromHaloStrong;
            return PropEffectMode.Package;
        }

        public static PropEffectMode GetEffectMode(this ServerRewardEventData data)
        {
            // A null data counts as level 0, which gives WindowLv3Tips.
            var prop = data?.RewardEffectLevel ?? 0;
            // Bands from the bottom up: ≤-20, -19 to -12, -11, -10, then -9 to 5 all
            // WindowLv3Tips, 14 and 15 halo, and 6 to 13 and 16 up WindowLv4BigTips.
            if (prop <= -20) return PropEffectMode.NegativeWindowLv4BigTips;
            if (prop <= -12) return PropEffectMode.NegativeAriseFromHaloStrong;
            if (prop <= -11) return PropEffectMode.NegativeAriseFromHaloNormal;
            if (prop <= -10) return PropEffectMode.NegativeWindowLv3Tips;
            if (prop <= 5) return PropEffectMode.WindowLv3Tips;
            if (prop == 14) return PropEffectMode.AriseFromHaloNormal;
            if (prop == 15) return PropEffectMode.AriseFromHaloStrong;
            return PropEffectMode.WindowLv4BigTips;
        }

        /// <summary>
        /// <see cref="Property.minAppVersion"/>字段是否有效
        /// </summary>
        public static bool IsAppVersionValid(this Property prop)
        {
            // A prop with no minimum version passes on every app version.
            if (string.IsNullOrEmpty(prop.minAppVersion)) return true;
            // Valid when CompareVersion of the running version against minAppVersion returns zero
            // or more.
            return UpdateJob.CompareVersion(Configs.AppVersion, prop.minAppVersion) >= 0;
        }
    }
}
