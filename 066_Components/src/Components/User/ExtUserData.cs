using Common;
using Components.Avatar;
using Components.DataCenter;
using Components.Parsers;
using Components.UserStoreInfo;

using GameBase;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.User;

namespace Components.User
{
    public static class ExtUserData
    {
        /// <summary>
        /// Null info and Unknown gender both fall back to BoyStandard, so callers always get a
        /// usable gender.
        /// </summary>
        public static StoredAvatarGenderType SafeGender(this UserPropInfo userPropInfo) 
        {
            if (userPropInfo == null || userPropInfo.avatarGender == StoredAvatarGenderType.Null)
                return StoredAvatarGenderType.BoyStandard;
            return userPropInfo.avatarGender;
        }
        
        public static bool HasGender(this UserPropInfo userPropInfo) 
        {
            return userPropInfo != null && userPropInfo.avatarGender != StoredAvatarGenderType.Null;
        }

        /// <summary>
        /// Missing regions fall back to the fixed default Id "00".
        /// </summary>
        public static UserRegion SafeRegion(this UserPropInfo userPropInfo) 
        {
            var region = userPropInfo?.region;
            if (region == null)
            {
                region = new UserRegion();
                region.Id = "00";
                region.Name = "广东.深圳";
            }

            return region;
        }
        
        /// <summary>
        /// Only GirlStandard maps to female; every other value maps to male.
        /// </summary>
        public static TSex ToSex(this StoredAvatarGenderType genderType)
        {
            switch (genderType)
            {
                case StoredAvatarGenderType.GirlStandard:
                    return TSex.sxFemale;
                default:
                    return TSex.sxMale;
            }
        }

        public static TSex GetSex(this UserPropInfo userPropInfo)
        {
            return userPropInfo.SafeGender().ToSex();
        }

        /// <summary>
        /// Null info still returns the default avatar for the fallback gender.
        /// </summary>
        public static AvatarItemSet GetAvatarItemSet(this UserPropInfo userPropInfo, DataCenter.GlobalDataCenter db)
        {
            var sex = userPropInfo.GetSex();
            var ret = AvatarItemSet.MakeDefault(AvatarRuntimeManager.Load(sex));
            
            if (userPropInfo != null)
                AvatarHelper.UpdateAvatarUsingStoreData(sex, ref ret, userPropInfo.GetValidAvatarItems(db, userPropInfo.SafeGender()));
            
            return ret;
        }

        #region UserLevels Operations

        /// <summary>
        /// Unlisted game types, including ALL, map to the All level. Null levels return null.
        /// </summary>
        public static UserLevel GetUserLevel(this UserLevels levels, GameType gameType)
        {
            if (levels == null) return null;
            switch (gameType)
            {
                case GameType.PHZ:
                    return levels.PHZ;
                case GameType.HGW:
                    return levels.HGW;
                case GameType.BYZP:
                    return levels.BYZP;
                case GameType.CSMJ:
                    return levels.CSMJ;
                case GameType.NCMJ:
                    return levels.NCMJ;
                case GameType.ZZMJ:
                    return levels.ZZMJ;
                case GameType.HZZZMJ:
                    return levels.HZZZMJ;
                case GameType.PDK:
                    return levels.PDK;
                case GameType.PDK15:
                    return levels.PDK15;
                case GameType.EQW:
                    return levels.EQW;
                case GameType.PRISAVIO:
                    return levels.PRISAVIO;
                case GameType.SDH:
                    return levels.SDH;
                case GameType.EDH:
                    return levels.EDH;
                case GameType.NCGZ:
                    return levels.NCGZ;
                case GameType.WELBENO:
                    return levels.WELBENO;
                case GameType.DDZ:
                    return levels.DDZ;
                case GameType.GD:
                    return levels.GD;
                default:
                    return levels.All;
            }
        }

        /// <summary>
        /// Creates the levels container and the per-game entry as needed. The experience fields are
        /// cast from ulong to long.
        /// </summary>
        public static void SetGrade(this UserPropInfo info, GameType gameType, TGrade grade)
        {
            if (info.levels == null)
                info.levels = new UserLevels();
            var level = info.levels.GetUserLevel(gameType);
            if (level == null)
            {
                level = new UserLevel();
                info.levels.SetUserLevel(gameType, level);
            }

            level.Level = grade.grade;
            level.ExpInThisLevel = (long)grade.curExp;
            level.ExpNeedForUpgrade = (long)grade.upgradeExp;
        }

        /// <summary>
        /// Applies the new grade only when it raises the level or the experience. Same or lower
        /// grades leave the old one in place.
        /// </summary>
        public static void SetGradeFixed(this UserPropInfo info, GameType gameType, TGrade newGrade, bool setAsError)
        {
            // A missing level reads as an empty TGrade, so the first real grade is compared
            // against that.
            var oldGrade = GetGrade(info?.levels, gameType);
            if (TGrade.AreSame(oldGrade, newGrade)) return;

            var shouldOverride = false;
            if (TGrade.IsUpdateGrade(oldGrade, newGrade))
            {
                info.SetGrade(gameType, newGrade);
                shouldOverride = true;
            }
            else if (TGrade.IsGainExperience(oldGrade, newGrade))
            {
                info.SetGrade(gameType, newGrade);
                shouldOverride = true;
            }
        }

        /// <summary>
        /// Unlisted game types are silently ignored. This matches GetUserLevel except that ALL is
        /// stored explicitly.
        /// </summary>
        public static void SetUserLevel(this UserLevels levels, GameType gameType, UserLevel level)
        {
            if (levels == null) return;
            switch (gameType)
            {
                case GameType.PHZ:
                    levels.PHZ = level;
                    break;
                case GameType.HGW:
                    levels.HGW = level;
                    break;
                case GameType.BYZP:
                    levels.BYZP = level;
                    break;
                case GameType.CSMJ:
                    levels.CSMJ = level;
                    break;
                case GameType.NCMJ:
                    levels.NCMJ = level;
                    break;
                case GameType.ZZMJ:
                    levels.ZZMJ = level;
                    break;
                case GameType.HZZZMJ:
                    levels.HZZZMJ = level;
                    break;
                case GameType.PDK:
                    levels.PDK = level;
                    break;
                case GameType.PDK15:
                    levels.PDK15 = level;
                    break;
                case GameType.EQW:
                    levels.EQW = level;
                    break;
                case GameType.PRISAVIO:
                    levels.PRISAVIO = level;
                    break;
                case GameType.SDH:
                    levels.SDH = level;
                    break;
                case GameType.EDH:
                    levels.EDH = level;
                    break;
                case GameType.NCGZ:
                    levels.NCGZ = level;
                    break;
                case GameType.WELBENO:
                    levels.WELBENO = level;
                    break;
                case GameType.DDZ:
                    levels.DDZ = level;
                    break;
                case GameType.ALL:
                    levels.All = level;
                    break;
                case GameType.GD:
                    levels.GD = level;
                    break;
            }
        }

        /// <summary>
        /// Null levels or a missing level return an empty TGrade instead of null.
        /// </summary>
        public static TGrade GetGrade(this UserLevels levels, GameType gameType)
        {
            var level = levels?.GetUserLevel(gameType);
            if (level == null)
                return new TGrade();
            return new TGrade()
            {
                grade = level.Level, upgradeExp = (ulong)level.ExpNeedForUpgrade, curExp = (ulong)level.ExpInThisLevel,
            };
        }

        #endregion

        public static TRegion ToRegion(this UserRegion region)
        {
            // A null region is replaced with the same default that SafeRegion uses.
            region = region ?? SafeRegion(null);
            return new TRegion()
            {
                regionID = region.Id, regionName = region.Name,
            };
        }

        /// <summary>
        /// Uses the nickname when it is non-empty, otherwise the username; null userData gives
        /// null.
        /// </summary>
        public static string GetNickOrName(this UserData userData)
        {
            var nickName = userData?.UserInfo?.nickName;
            if (!string.IsNullOrEmpty(nickName))
                return nickName;
            return userData?.Username;
        }
    }
}
