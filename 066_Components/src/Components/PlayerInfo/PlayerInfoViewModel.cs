/*
 * Display data for one player panel, filled from a PlayerModel through an implicit conversion.
 * Emptiness is judged by Name alone. The dealer role is a three-state nullable flag, with two
 * derived views.
 */
using Common.GameModel;
using GameBase;

namespace Components.PlayerInfo {
    /// <summary>
    /// 玩家信息View模型
    /// </summary>
    [System.Serializable]
    public class PlayerInfoViewModel {

        /// <summary>
        /// A new instance is built on every access, so a caller that changes the returned model
        /// does not affect any other caller.
        /// </summary>
        public static PlayerInfoViewModel Empty { get { return new PlayerInfoViewModel(); } }

        public string Name;

        public string WeiXinName;
        
        public long Money;        

        public long? Gem;

        public int grade;

        public string Region;

        public int ConsortiaLevel;

        public string ConsortiaName;

        public bool? DealInfo;

        public TUserState State;

        public Components.Avatar.AvatarItemSet Avatar;

        public TSex Sex;

        /// <summary>
        /// A model produced by the conversion's Empty branch has a null Name, so it reports empty
        /// here.
        /// </summary>
        public bool IsEmpty { get { return string.IsNullOrEmpty(Name); } }

        /// <summary>
        /// While DealInfo is null, neither IsDealer nor IsXianJia is true. The setter always stores
        /// a value, so after any set exactly one of them is true.
        /// </summary>
        public bool IsDealer { 
            get { return DealInfo.HasValue && DealInfo.Value; } 
            set { DealInfo = value; } 
        }
        public bool IsXianJia { get { return DealInfo.HasValue && DealInfo.Value == false; } }

        // FadedOut 表示用户是否是离开状态
        public bool IsFadedOut;
        // IsBattle 表示用户是否是游戏中状态
        public bool IsBattle;

        public bool IsHost;

        public bool IsReady;

        public static implicit operator PlayerInfoViewModel(PlayerModel model) {
            var userInfo = model.info?.UserInfo;
            // The ?. only guards info, so the PlayerModel itself must not be null. A missing info
            // or UserInfo yields an empty model.
            if (userInfo == null) return Empty;
            // DealInfo and the IsFadedOut, IsBattle, IsHost and IsReady flags are left at their
            // defaults, and State is always dtNormal.
            return new PlayerInfoViewModel {
                Name = userInfo.userName,
                WeiXinName = userInfo.nickName,
                Money = userInfo.wuxing,
                Gem = userInfo.userGem,
                grade = userInfo.levels.All.Level,
                Region = userInfo.region.Name,
                ConsortiaLevel = model.info.ConsortiaInfo.Level,
                ConsortiaName = model.info.ConsortiaInfo.Name,
                State = TUserState.dtNormal,
                Avatar = Components.User.ExtUserData.GetAvatarItemSet(userInfo, App.database),
                Sex = Components.User.ExtUserData.GetSex(userInfo)
            };
       }

        public override string ToString() {
            return string.Format("Name:{0}, Money:{1}, grade:{2}", Name, Money, grade);
        }
    }
}
