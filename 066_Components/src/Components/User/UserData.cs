/*
 * Holds one user's cached record and builds updater functions that take the previous record and
 * return the next. The profile updater builds a new record, copying every field outside the
 * profile from the old one, while the balance, activity, phone and real-name updaters change the
 * old record in place. The local setters write to the profile directly, creating a placeholder
 * profile flagged as incomplete when none exists.
 */
namespace Components.User
{
    using System;

    using Common;
    using Common.GameModel;

    using GameBase;


    using Components.DataCenter;
    using Components.GamePropsStore.Scripts.View;
    using Components.Parsers;
    using Components.Parsers.Json;
    using Components.RealNameVerify;
    using Components.UserStoreInfo;
    using Nornerio.CoreData.StoredItem.Basic;
    using Nornerio.CoreData.User;

    [Serializable]
    public class UserData : IUserInfoAdapter
    {
        /// <summary>
        /// The placeholder holds only the username, and IsUserInfoContainsAll goes false so readers
        /// know the profile is partial.
        /// </summary>
        private void CreateTempUserInfoIfNeed()
        {
            if (UserInfo == null)
            {
                UserInfo = new UserPropInfo()
                {
                    userName = Username,
                };
                IsUserInfoContainsAll = false;
            }
        }

        /// <summary>
        /// One shared instance with an empty name and an empty profile.
        /// </summary>
        public static readonly UserData UnknownUser = new UserData(string.Empty)
        {
            UserInfo = new UserPropInfo()
            {
                userName = string.Empty,
            }
        };

        public string Username { get; private set; }
        public UserPropInfo UserInfo { get; private set; }
        public long? UserInfoVersion { get; private set; }
        public bool IsUserInfoContainsAll { get; private set; }

        /// <summary>
        /// 公会信息不需要合并
        /// </summary>
        public TConsortiaInfo ConsortiaInfo { get; private set; }

        // 实名认证状态
        public VerifyStatus RealnameStatus { get; private set; } = VerifyStatus.Unverified;

        #region IUserInfoAdapter

        public UserPropInfo PropInfo => UserInfo;

        #endregion

        public UserActivity LatestActivity { get; private set; }

        public long NewMessageCount { get; set; }

        public string BoundPhoneNumber { get; private set; }

        #region UserData Constructor

        public UserData(string username)
        {
            Username = username;
        }

        #endregion

        #region UserData Loader

        public static Func<UserData, UserData> GetUpdater(UserPropInfo info, long? timestamp = null)
        {
            return old =>
            {
                // When both the incoming and the cached profile have levels, each legacy game's
                // cached grade is offered to SetGradeFixed, so it replaces the incoming grade
                // whenever TGrade counts it as an upgrade or experience gain over it.
                if (info?.levels != null)
                {
                    if (old?.UserInfo?.levels != null)
                    {
                        foreach (var gameType in GameSigns.LegacyGamesWithGrade)
                        {
                            var oldGrade = old.UserInfo.levels.GetGrade(gameType);
                            ExtUserData.SetGradeFixed(info, gameType, oldGrade, setAsError:true);
                        }
                    }
                }

                // The old username wins over the profile's; a null info gives a record with no
                // profile and IsUserInfoContainsAll false, and null for both leaves Username null.
                return new UserData(old?.Username ?? info?.userName)
                {
                    UserInfo = info,
                    UserInfoVersion = timestamp,
                    LatestActivity = old?.LatestActivity,
                    IsUserInfoContainsAll = info != null,
                    ConsortiaInfo = old?.ConsortiaInfo ?? default,
                    BoundPhoneNumber = old?.BoundPhoneNumber,
                    RealnameStatus = old?.RealnameStatus ?? VerifyStatus.Unverified,
                    NewMessageCount = old?.NewMessageCount ?? 0,
                };
            };
        }

        public static Func<UserData, UserData> GetUpdater(long wuxing, long coin)
        {
            return old =>
            {
                // A null old record stays null, so balances are set only on an existing record;
                // the same instance is returned.
                old?.SetCoinLocally(coin);
                old?.SetWuxingLocally(wuxing);
                return old;
            };
        }

        public static Func<UserData, UserData> GetUpdater(UserActivity activity)
        {
            return old =>
            {
                // With no record, one is created named after the activity's user, so activity must
                // not be null in that case.
                if (old == null)
                {
                    old = new UserData(activity.UserName);
                }

                old.LatestActivity = activity;
                return old;
            };
        }

        #endregion

        #region Local Info Change

        public UserData SetWuxingLocally(long wuxing)
        {
            // Returns this so calls can chain; the other setters return nothing.
            CreateTempUserInfoIfNeed();
            UserInfo.wuxing = wuxing;
            return this;
        }

        public void SetCoinLocally(long coin)
        {
            CreateTempUserInfoIfNeed();
            UserInfo.coin = coin;
        }

        public void SetGemLocally(long gem)
        {
            CreateTempUserInfoIfNeed();
            UserInfo.userGem = gem;
        }

        public void SetGradeLocally(GameType gameType, TGrade grade)
        {
            CreateTempUserInfoIfNeed();
            // Writes only when the grade changed and TGrade counts it as an upgrade or experience
            // gain.
            UserInfo.SetGradeFixed(gameType, grade, false);
        }

        public void SetRegionLocally(TRegion region)
        {
            // Unlike the setters above, no placeholder is created, so with no profile the region
            // is dropped.
            if (UserInfo != null)
            {
                UserInfo.region = new UserRegion()
                {
                    Id = region.regionID,
                    Name = region.regionName,
                };
            }
        }

        public void SetConsortiaInfoLocally(TConsortiaInfo consortia)
        {
            ConsortiaInfo = consortia;
        }

        public static Func<UserData, UserData> GetBoundPhoneNumberUpdater(string phoneNumber, string userName)
        {
            return userData =>
            {
                // The phone and real-name updaters both create a record under the given name when
                // none exists.
                if (userData == null)
                {
                    userData = new UserData(userName);
                }

                userData.BoundPhoneNumber = phoneNumber;
                return userData;
            };
        }

        public static Func<UserData, UserData> GetRealnameStatusUpdater(string userName, VerifyStatus status)
        {
            return userData =>
            {
                if (userData == null)
                {
                    userData = new UserData(userName);
                }

                userData.RealnameStatus = status;
                return userData;
            };
        }

        #endregion
    }
}
