/*
 * Describes game servers, characters, chat and hall messages for a game-hall client, and builds
 * and parses the string lists exchanged with the hall. Server info comes either from a split
 * message via Parse or from a converter object via Convert. A character keeps only its name: every
 * other value is looked up live by that name in Components.App.database.UserInfos, and the
 * SetXInGame methods create the entry first when it is missing. CharacterSnapshot copies those
 * live values out and can write them back later. The listener forwards each hall callback to a
 * delegate that callers assign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using GameBase;
using Common;

namespace GameBase {
	/// <summary>
	/// 服务器信息结构
	/// </summary>
	[CommHeader("<sh_SI>")]
	public class TGameServerBase : IResponse {
        /// <summary>
        /// Copies every field from src after a reset. Self-assignment returns early, because
        /// otherwise reset would wipe the source before it is read. rawData is copied as a
        /// reference, so both objects point to the same source object.
        /// </summary>
        public virtual void assign(TGameServerBase src) {
            if (object.ReferenceEquals(src, this)) { return; }
            // Reset runs before the null check, so assign(null) leaves this object in its cleared
            // default state.
            this.reset();
            if (null == src) { return; }

            m_HostName = src.m_HostName;
            m_ServerName = src.m_ServerName;
            m_Port = src.m_Port;
            m_Multiple = src.m_Multiple;
            m_LeastMoney = src.m_LeastMoney;
            m_LeastLevel = src.m_LeastLevel;
            m_Tax = src.m_Tax;
            m_MoneyType = src.m_MoneyType;
            m_ServerId = src.m_ServerId;
            m_MaxPerson = src.m_MaxPerson;
            m_CurPerson = src.m_CurPerson;
            this.rawData = src.rawData;
        }
        /// <summary>
        /// assign is virtual, so a subclass override runs here, but the new object is always a
        /// plain TGameServerBase.
        /// </summary>
        public virtual TGameServerBase deepCopy() {
            var newserver = new TGameServerBase();
            newserver.assign(this);
            return newserver;
        }
        public virtual void reset() {
            m_HostName = "";
            m_ServerName = "";
            m_Port = 0;
            m_Tax = 0;
            m_Multiple = 0;
            m_LeastMoney = 0;
            m_LeastLevel = 0;
            m_MoneyType = TMoneyType.mtNone;
            m_ServerId = "";
            // Max players resets to 1, not 0, to match the field initializer.
            m_MaxPerson = 1;
            m_CurPerson = 0;
            this.rawData = null;
        }

        public string m_HostName;
        public string m_ServerName;
		public int m_Port;
		public int m_Tax;
        public UInt64 m_Multiple;
        public Int64 m_LeastMoney;
        public Int32 m_LeastLevel;        
		public TMoneyType m_MoneyType;
        public string m_ServerId;
        public int m_MaxPerson = 1;
        public int m_CurPerson;
        /// <summary>
        /// Holds the object given to Convert. Parse and reset leave it null.
        /// </summary>
        public object rawData;

        public override string ToString() {
            return String.Format("[Server] {0} (money: {1}, level: {2})", m_ServerName, m_LeastMoney, m_LeastLevel);
        }

        /// <summary>
        /// Built from the multiple alone, so m_Multiple 500 gives "BCSvr500", and any two servers
        /// with the same multiple get the same id.
        /// </summary>
        public string safeId {
            get {
                return "BCSvr" + m_Multiple.ToString();
            }
        }
        /// <summary>
        /// Element 0 is the header tag, and indexes 7 and above 8 are not read, so the list needs
        /// at least nine elements. A non-numeric field throws a FormatException. The server id is
        /// set to the name, and m_Tax and m_LeastLevel keep their reset value of 0.
        /// </summary>
        public void Parse(List<string> strList, long ticks) {
            reset();
            m_ServerName = strList[1];
            m_HostName = strList[2];
            m_Port = int.Parse(strList[3]);
            m_Multiple = UInt64.Parse(strList[4]);
            m_MaxPerson = int.Parse(strList[5]);
            m_CurPerson = int.Parse(strList[6]);
            m_LeastMoney = Int64.Parse(strList[8]);
            m_ServerId = m_ServerName;
            m_MoneyType = TMoneyType.mtChip;
		}
        /// <summary>
        /// Fills the fields from the converter's getters, unlike Parse. m_LeastMoney and m_ServerId
        /// keep their reset values, and the source object is kept in rawData.
        /// </summary>
        public static TGameServerBase Convert(object d) {
            var src = new TGameServerBase();
            src.reset();
            src.m_ServerName = Components.GameEntrance.DataConverter.GetFieldName(d);
            src.m_HostName = Components.GameEntrance.DataConverter.GetFieldHost(d);
            src.m_Port = (int)Components.GameEntrance.DataConverter.GetFieldPort(d);
            src.m_Multiple = (UInt64)Components.GameEntrance.DataConverter.GetFieldBetCount(d);
            src.m_MaxPerson = (int)Components.GameEntrance.DataConverter.GetFieldPlayerMax(d);
            src.m_CurPerson = (int)Components.GameEntrance.DataConverter.GetFieldPlayerCount(d);
            src.m_MoneyType = TMoneyType.mtChip;
            src.rawData = d;
            return src;
        }        
	}
}

namespace GameBase {
    public class GameMsgBase {
        public readonly static string csLogin = "正在登录中，请稍候...";
        public readonly static string csUnregisterErr = "登录失败，您的输入的帐号还未注册。";
        public readonly static string csMustResetPassword = "登录失败，您必须重置当前密码。";
        /// <summary>
        /// 超时时的显示内容
        /// </summary>
        public readonly static string csTimeOut = "连接超时，请重试。";
        /// <summary>
        /// The first placeholder takes the previous room and the second takes the current one.
        /// </summary>
        public readonly static string csChangeRoomDesc = "轮回旋转,您的对手更换！您从原来的{0}房间转换到了现在的{1}房间。";
        public readonly static string csUnknownError = "未知的错误。";
        /// <summary>
        /// SSO服务器验证错误时显示内容
        /// </summary>
        public readonly static string csSSOLoginError = "用户验证错误，请检查您的网络信号是否正常。";
        public readonly static string csOSImportLaunchFail = "启动程序异常，请检查程序是否已正确安装。";
                
        public readonly static string csRegEmptyUser = "用户名不能为空。";
        public readonly static string csRegEmptyPassword = "密码不能为空。";
        public readonly static string csRegRefreshCodeError = "无法获取验证码。";
        public readonly static string csRegInvalidPassword = "密码必须为6-12位英文字母+数字组合。";
        public readonly static string csRegNotMatchPasswords = "输入的密码和确认密码不一致。";
        public readonly static string csRegInvalidCode = "验证码不正确。";
        public readonly static string csRegEmptyRealName = "真实姓名不能为空。";
        public readonly static string csRegEmptyIdentifer = "身份证不能为空。";
        public readonly static string csRegHintUserName = "少于5个汉字/10个英文";
        public readonly static string csRegHintPassword = "6-12位英文字母+数字组合";
        public readonly static string csRegHintConfirmPassword = "再次输入上列自定义密码";
        public readonly static string csRegHintRealName = "少于5个汉字";
        public readonly static string csRegHintIdentifer = "18周岁以下无法注册成功";
        public readonly static string csRegHintAgreement = "请接受服务条款。";
        /// <summary>
        /// Placeholder {1} appears twice, so one argument fills both places. The name in {0} is
        /// wrapped in a rich-text color tag.
        /// </summary>
        public readonly static string csRegSuccHint = "<color=#fbee19>{0}</color>, 您已成功注册{1}帐号！\n您现在可以体验{1}游戏，开始高手成长的第一战。\n加油！";

        public readonly static string csMapMultiple = "难度：{0}";
        public readonly static string csMapLimit = "悟性要求：{0}";
        public readonly static string csCreateAvatar = "正在保存您的形象信息，请稍候...";

        public readonly static string csTax = "每人消耗：{0}";

        /// <summary>
        /// Values below 10000 print as-is: 9999 gives "9999", and negative values land here too.
        /// Exact multiples print whole, so 30000 gives "3万". Anything else prints with two
        /// decimals, so 15000 gives 1.5, shown as "1.50万".
        /// </summary>
        public static string FormatMoney(Int64 money) {
            int scale = 10000;
            string suffix = "万";
            if (money < scale) {
                return money.ToString();
            }
            else if ((money % scale) == 0) {
                return (money / scale).ToString() + suffix;
            }
            double n = (double)money / (double)scale;
            return n.ToString("0.00") + suffix;
        }
    }
}

namespace GameBase {
    /// <summary>
    /// Keeps a detached copy of a character's values, since TCharacterBase itself only reads them
    /// from the shared database on demand.
    /// </summary>
    public class CharacterSnapshot {
        public string m_Name;
        public long m_Gold;
        public Int64 m_Coins;
        public Int64 m_Chip;
        public TGrade m_Grade;
        public TRegion m_Region;
        public TConsortiaInfo m_Consortia;
        public TSex AvatarSex;
        public Components.Avatar.AvatarItemSet m_Avatar;

        /// <summary>
        /// Reads each property of c once, at call time, so the snapshot reflects the database at
        /// that moment. A null c throws.
        /// </summary>
        public static CharacterSnapshot Save(TCharacterBase c) {
            return new CharacterSnapshot() {
                m_Name = c.m_Name,
                m_Chip = c.m_Chip,
                m_Gold = c.m_Gold,
                m_Coins = c.m_Coins,
                AvatarSex = c.AvatarSex,
                m_Region = c.m_Region,
                m_Grade = c.m_Grade,
                m_Consortia = c.m_Consortia,
                m_Avatar = c.m_Avatar,
            };
        }
        /// <summary>
        /// An empty name yields null. Only the name, chip, region, grade and guild are written
        /// back. Gold, coins, sex and avatar are computed properties with no setter, so they are
        /// not restored. The writes go to the database entry for that name, so they overwrite the
        /// live values of any character with the same name.
        /// </summary>
        public TCharacterBase RecoverData() {
            if (string.IsNullOrEmpty(m_Name))
            {
                return null;
            }
            TCharacterBase c = new TCharacterBase()
            {
                m_Name = m_Name,
            };
            // m_Chip is read from the user's wuxing value, so the saved chip count goes back in
            // through the wuxing setter.
            c.SetWuxingInGame(m_Chip);
            c.SetRegionInGame(m_Region);
            c.SetGradeInGame(m_Grade);
            c.SetConsortiaInfoInGame(m_Consortia);
            return c;
        }
    }

	/// <summary>
	/// 角色基本信息结构
	/// </summary>
    public class TCharacterBase {
        public bool IsValid {
            get { return !string.IsNullOrEmpty(m_Name); }
        }
        /// <summary>
        /// Only the name is copied, because every other value is looked up by name. The copy
        /// therefore sees the same database entry as the source.
        /// </summary>
        public virtual void assign(TCharacterBase src) {
            if (object.ReferenceEquals(src, this)) { return; }
            this.reset();
            if (null == src) { return; }
            m_Name = src.m_Name;
        }
        /// <summary>
        /// The result shares its database entry with the original, so a change made through one is
        /// seen by the other.
        /// </summary>
        public virtual TCharacterBase deepCopy() {
            var newc = new TCharacterBase();
            newc.assign(this);
            return newc;
        }
        public virtual void reset() {
            m_Name = "";
        }

        /// <summary>
        /// Looked up by m_Name on every access. Changing the name switches every property to
        /// another user's entry.
        /// </summary>
        private Components.User.UserData UserData { get => Components.App.database.UserInfos[m_Name]; }
        private Nornerio.CoreData.User.UserPropInfo UserInfo { get => UserData?.UserInfo; }

        public string m_Name = string.Empty;
        /// <summary>
        /// Always 0, whatever the database holds.
        /// </summary>
        public Int64 m_Gold { get => 0; }
        public Int64 m_Coins { get => UserInfo?.coin ?? 0; }
        public Int64 m_Chip { get => UserInfo?.wuxing ?? 0; }
        /// <summary>
        /// The grade is chosen for the current AppController.GameType. When there is no user info,
        /// a null level set is passed through.
        /// </summary>
        public TGrade m_Grade { get => Components.User.ExtUserData.GetGrade(UserInfo?.levels, Common.AppController.GameType); }
        public TRegion m_Region { get => Components.User.ExtUserData.ToRegion(UserInfo?.region); }
        public string VoiceRegionId {
            get {
                // Keeps only valid audio-right items whose seed grants the room voice-chat audio,
                // ordered by creation time.
                var validItems = Components.UserStoreInfo.ExtendStoredItemHub.GetValidAudioRightUserItems(UserInfo, Components.App.database, true)?.Where(i => (i.Seed as Nornerio.CoreData.StoredItem.Extends.UserAudioRightItemSeed)?.AudioId == Nornerio.CoreData.StoredItem.Extends.Audio.HyperlinkAudio.Wx_Room_VoiceChat).OrderBy(i => i.CreatedMs);
                // The most recently created matching item wins. The result is null if there is no
                // user info, no match, or a seed of a different type.
                var last = validItems?.LastOrDefault();
                return (last?.Seed as Nornerio.CoreData.StoredItem.Extends.UserAudioRightItemSeed)?.RegionId;
            }
        }
        /// <summary>
        /// 当前所属公会
        /// </summary>
        public TConsortiaInfo m_Consortia { get => UserData?.ConsortiaInfo ?? default; }
        public string m_Nickname { get => UserInfo?.nickName; }
        public Int64 m_Gem { get => UserInfo?.userGem ?? 0; }
        public TSex AvatarSex { get => Components.User.ExtUserData.GetSex(UserInfo); }

        public Components.Avatar.AvatarItemSet m_Avatar { 
            // Never returns null: it falls back to a new empty set when there is no user info or
            // the converter returns null.
            get => (UserInfo == null ? null : Components.User.ExtUserData.GetAvatarItemSet(UserInfo, Components.App.database)) ?? new Components.Avatar.AvatarItemSet(); 
        }
        /// <summary>
        /// Adds the delta to the current chip value: 100 with a delta of -30 stores 70. A zero
        /// delta returns early, so no database entry gets created.
        /// </summary>
        public void ChangeWuxingInGame(long deltaWuxing) {
            if (deltaWuxing == 0)
            {
                return;
            }
            SetWuxingInGame(m_Chip + deltaWuxing);
        }
        public void SetWuxingInGame(long wuxing) {
            // The entry must exist before UserData is read, or the write below would have no
            // target.
            CreateUserDataIfNeed();
            UserData.SetWuxingLocally(wuxing);
        }
        public void SetGradeInGame(TGrade newGrade) {
            CreateUserDataIfNeed();
            UserData.SetGradeLocally(AppController.GameType, newGrade);
        }
        public void SetRegionInGame(TRegion newRegion) {
            CreateUserDataIfNeed();
            UserData.SetRegionLocally(newRegion);
        }
        public void SetConsortiaInfoInGame(TConsortiaInfo consortia) {
            CreateUserDataIfNeed();
            UserData.SetConsortiaInfoLocally(consortia);
        }
        public void CreateUserDataIfNeed() {
            // Adds an empty UserData under the current name only when none is stored, so an
            // existing entry and its values are kept.
            if (!Components.App.database.UserInfos.ContainsKey(m_Name))
            {
                Components.App.database.UserInfos.Assoc(m_Name, new Components.User.UserData(m_Name));
            }
        }
        public void UpdateByGameUserInfoMsg(GameUserInfoMsg msg) {
            // The name must be set first, because each following setter writes to the entry for
            // m_Name. Region is written only when the message carried one; otherwise the stored
            // region is kept.
            m_Name = msg.username;
            SetWuxingInGame(msg.wuxing);
            SetGradeInGame(msg.Grade);
            if (msg.Region != null) {
                SetRegionInGame(msg.Region.Value);
            }
        }
    }

    /// <summary>
    /// 彩金游戏角色个人信息
    /// </summary>
    [CommHeader("<sh_Player_Info>")]
    [Serializable]
    public class GameUserInfoMsg : IResponse {
        public string username;
        public Int64 wuxing;
        public TGrade Grade;
        public TRegion? Region;
        /// <summary>
        /// New layout: the name is at 1, wuxing at 2, experience at 9 and 10, and grade at 11.
        /// Region is filled only when more than 14 fields arrived.
        /// </summary>
        public void Parse(List<string> strList, long ticks) {
            // Needs at least 12 elements for index 11. Region needs 15, because the check is Count
            // > 14: a list of 14 elements leaves Region null even though index 13 exists.
            username = strList[1];
            wuxing = Int64.Parse(strList[2]);
            Grade = new TGrade {
                curExp = UInt64.Parse(strList[9]),
                upgradeExp = UInt64.Parse(strList[10]),
                grade = Int32.Parse(strList[11]),
            };
            // Cleared on every parse, so a reused message does not keep the previous region.
            Region = null;
            if (strList.Count > 14) {
                Region = new TRegion {
                    regionID = strList[13],
                    regionName = strList[14],
                };
            }
        }

        /// <summary>
        /// 用于解析旧版服务器回复的sh_user_v2消息
        /// 新版为sh_player_info
        /// </summary>
        public void ParseOldMsg(List<string> strList) {
            // In the old layout the grade comes before the experience values, at 5, 6 and 7.
            // Region is always filled from indexes 8 and 9, so at least 10 elements are required.
            username = strList[1];
            wuxing = Int64.Parse(strList[4]);
            Grade = new TGrade {
                grade = Int32.Parse(strList[5]),
                curExp = UInt64.Parse(strList[6]),
                upgradeExp = UInt64.Parse(strList[7]),
            };
            Region = new TRegion {
                regionID = strList[8],
                regionName = strList[9],
            };
        }
    }
}

namespace GameBase
{
    /// <summary>
    /// 用户高亮显示的store数据
    /// </summary>
    public class UserHighlightStoreData
    {
        /// <summary>
        /// Names of the users who have already clicked the store highlight.
        /// </summary>
        public List<string> ClickedHighlightStoreUsers = new List<string>();
    }
}

namespace GameBase
{
    /// <summary>
    /// 用户登录记忆密码的数据集
    /// </summary>
    public class UserLoginInfoSet
    {
        public string userName;
        /// <summary>
        /// Remembered-login entries, keyed by string, each holding a save flag, the password length
        /// and hash, an expiry time and a save stage.
        /// </summary>
        public Dictionary<string, UserLoginInfo> userLoginInfos = new Dictionary<string, UserLoginInfo>();
        [Serializable]
        public struct UserLoginInfo
        {
            public bool savePwd;
            public int pwdLen;
            public string pwdMD5;
            public DateTime expiryDate;
            public SaveStage saveStage;
            public enum SaveStage { init, day3, day7, forever }
        }
    }
}

namespace GameBase {
    /// <summary>
    /// 游戏聊天信息相关
    /// </summary>
    public class TGameChat {
        /// <summary>
        /// Verbatim strings: Begin_Tag is the three characters {\\ and End_Tag is {//}. A tag runs
        /// from Begin_Tag up to the next closing brace.
        /// </summary>
        private const string Begin_Tag = @"{\\";
        private const string End_Tag = @"{//}";
        private const string tag_end_tag = @"}";

        //字体Tag
        private const string Font_Style_Tag = "style";
        //icon Tag
        private const string icon_tag = "icon";
        private const string anchor_tag = "anchor";
        //玩家名（服务器做缩放处理）
        public const string PlayerName_Tag = "playername";
        private const string EqualSign = "=";
        /// <summary>
        /// 发送KK的语句
        /// </summary>
        private const string csKK = "kk";
        /// <summary>
        /// 发送炸弹的语句
        /// </summary>
        private const string csBomb = "炸弹";
        /// <summary>
        /// KKK发送
        /// 60秒内不能再循环发送KKK相关的聊天语句
        /// </summary>
        private const float csKKKTimeLengthS = 60f;

        /// <summary>
        /// 转换聊天信息。
        /// 添加颜色。
        /// </summary>
        /// <param name="ChatText">待转换的聊天信息。</param>
        /// <returns>转换处理完毕的聊天信息文字列。</returns>
        public static string TranslateChat(string ChatText) {
            // The text is filtered first and then wrapped in a green rich-text color tag.
            string translateText = string.Format("<color=#00FF00>{0}</color>", FilterFormat(ChatText));
            return translateText;
        }
        /// <summary>
        /// 过滤聊天格式文字。
        /// </summary>
        /// <param name="ChatText">待过滤的文字列。</param>
        /// <returns>过滤完的文字列。</returns>
        public static string FilterFormat(string ChatText) {
            // Example: "a{\\style=1}b{//}" loses "{//}", then "{\\style=1}", leaving "ab". A begin
            // tag with no closing brace stops the loop and stays in the text. A null ChatText
            // throws.
            string translateText = ChatText;
            int iStartIndex = -1;

            // End tags are removed first, because "{//}" does not start with Begin_Tag and the
            // loop below would never remove it.
            translateText = translateText.Replace(End_Tag, "");
            // Each pass searches again from the start, since the removal shifts every later index.
            while ((iStartIndex = translateText.IndexOf(Begin_Tag)) >= 0) {
                int iEndIndex = translateText.IndexOf(tag_end_tag, iStartIndex);
                if (iEndIndex < 0) break;

                translateText = translateText.Remove(iStartIndex, iEndIndex - iStartIndex + 1);
            }

			return translateText;
        }
        /// <summary>
        /// Returns the text between the first "{\\prop=" and the next closing brace: for
        /// "x{\\icon=12}" and prop "icon", it returns "12". It returns null when the tag is missing
        /// or unclosed, and an empty string for "{\\icon=}".
        /// </summary>
        public static string ParseProperty(string text, string prop) {
            string keyTag = Begin_Tag + prop + EqualSign;
            string tag_end = tag_end_tag;
            int begin = text.IndexOf(keyTag);
            if (begin < 0) return null;
            int end = text.IndexOf(tag_end, begin);
            if (end < 0) return null;

            int s = begin + keyTag.Length;
            int len = end - s;
            return text.Substring(s, len);
        }

        /// <summary>
        /// Shared by every caller: the time of the last detected kk or bomb chat, read from
        /// UnityEngine.Time.time in seconds.
        /// </summary>
        private static float m_LastKKKTime = 0f;
        /// <summary>
        /// Set only to true in this class, so once a first hit has happened, only the elapsed time
        /// controls detection.
        /// </summary>
        private static bool m_IsLastKKK = false;

        public enum TKKKChatType { None, KK, Bomb, };
        /// <summary>
        /// 检验是否是kkk语句
        /// </summary>
        /// <param name="chatInfo"></param>
        /// <returns>
        /// None - 不是
        /// KK - KK互动
        /// Bomb - 炸弹互动
        /// </returns>
        public static TKKKChatType DoKKKChat(TChatInfo chatInfo) {
            // Only common chat with content qualifies. Sender and receiver names must differ, the
            // source seat must be in [0, minPlayerCount), and the destination seat in [-1,
            // minPlayerCount).
            if (chatInfo.m_Type != TChatType.ctCommon || string.IsNullOrEmpty(chatInfo.m_Content)) {
                return TKKKChatType.None;
            }
            TKKKChatType kkkType = TKKKChatType.None;
            if (chatInfo.m_SrcName != chatInfo.m_DestName) {
                if (chatInfo.m_SrcSeatIndex >= 0 && chatInfo.m_SrcSeatIndex < TOnlineGameInfos.instance().minPlayerCount) {
                    if (chatInfo.m_DestSeatIndex >= -1 && chatInfo.m_DestSeatIndex < TOnlineGameInfos.instance().minPlayerCount) {
                        float currTime = UnityEngine.Time.time;
                        // After a hit, further kk or bomb chats return None until more than 60
                        // seconds have passed. A hit at time 10 blocks detection until after time
                        // 70.
                        if (!m_IsLastKKK || currTime - m_LastKKKTime > csKKKTimeLengthS) {
                            // Lower-casing lets "KK" match. "kk" is tested before the bomb word,
                            // so content containing both returns KK.
                            string lower  = chatInfo.m_Content.ToLower();
                            bool isKKKValid = false;
                            if (lower.IndexOf(csKK) > 0) {
                                isKKKValid = true;                                    
                                kkkType = TKKKChatType.KK;
                            }
                            else if (lower.IndexOf(csBomb) > 0) {
                                isKKKValid = true;
                                kkkType = TKKKChatType.Bomb;
                            }

                            // The cooldown starts only on a hit, so chats that do not match never
                            // extend it.
                            if (isKKKValid) {
                                m_LastKKKTime = currTime;
                                m_IsLastKKK = true;                                    
                            }
                        }
                    }
                }
            }

            return kkkType;
        }
        
        public static readonly string headerTrashTalk = "<tt@>";
        /// <summary>
        /// Prefixes the header to the id: id "7" gives "&lt;tt@&gt;7", which TryParseTrashTalk
        /// turns back into the content "7".
        /// </summary>
        public static string BuildTrashTalkMsg(string id) {
            return $"{headerTrashTalk}{id}";
        }
        public static bool TryParseTrashTalk(TChatInfo chatInfo, out TTrashTalkInfo trashTalkInfo) {
            // m_Content must be non-null here, unlike in DoKKKChat, which checks for it.
            if (chatInfo.m_Content.StartsWith(headerTrashTalk)) {
                trashTalkInfo = default;
                trashTalkInfo.content = chatInfo.m_Content.Substring(headerTrashTalk.Length);
                trashTalkInfo.serverSeatIndex = chatInfo.m_SrcSeatIndex;
                trashTalkInfo.srcName = chatInfo.m_SrcName;
                return true;
            }
            else {
                trashTalkInfo = default;
                return false;
            }
        }
    }
}

namespace GameBase {
    /// <summary>
    /// 通讯对象
    /// 通讯请求格式化相关
    /// </summary>
    public class HallClientMsgFormat {
        //! 矩阵大厅通讯头
        public const string ch_TestConnectionAlive = "<ch_Living>";
        public const string ch_RequireChat = "<ch_Chat>";
        /// <summary>
        /// The header includes a trailing space, and it is sent as part of the message.
        /// </summary>
        public const string ch_RequireAutoJoinRoom = "<ch_Auto_Join> ";
        public const string ch_RequireQueueJoinRoom = "<ch_Queue>";
        public const string ch_TestDelay = "<c_Delay>";
        public const string ch_CompleteScenesAnimation = "<ch_Scene_Finish>";
        public const string ch_User_Logon = "<ch_Logon>";
        public const string ch_Qiju_Create = "<ch_Qiju_Create>";
        public static List<string> formatTestConnectionAlive() { return new List<string> { ch_TestConnectionAlive, }; }
        public static List<string> formatLoginInfos(string gameSign, string token)
        {
            // Element order is the field order of the logon message: header, placeholder name and
            // password, app version, game sign, device info, "0", then the token.
            return new List<string>(){ch_User_Logon, "NullUserName", "NullPassword",
            Configs.AppVersion, //程序版本号
            gameSign, //游戏标识
            SystemAPI.getDeviceInfos(),//烊氏值替换imei
            0.ToString(),//烊氏值替换avatarID
            token
            };
        }
        /// <summary>
        /// 创建请求聊天的消息格式
        /// </summary>
        /// <param name="destUser"></param>
        /// <param name="chatContent"></param>
        /// <returns></returns>
        public static List<string> formatRequireChat(string destUser, string chatContent) {
            return new List<string> { ch_RequireChat, destUser, chatContent, };
        }
        /// <summary>
        /// 创建请求自动加入的消息格式
        /// </summary>
        /// <returns></returns>
        public static List<string> formatRequireAutoJoinRoom() {
            return new List<string> { ch_RequireAutoJoinRoom };
        }
        public static List<string> formatRequireQueueJoinRoom(bool isQuque) {
            // The queue flag is sent as the text of the integer returned by SysImport.boolToInt.
            return new List<string> { ch_RequireQueueJoinRoom, SysImport.boolToInt(isQuque).ToString() };
        }
        /// <summary>
        /// 创建请求延迟时间测试的消息格式
        /// </summary>
        /// <returns></returns>
        public static List<string> formatTestDelay() { return new List<string> { ch_TestDelay }; }
        /// <summary>
        /// 创建完成主场景动画的消息格式
        /// </summary>
        /// <returns></returns>
        public static List<string> formatCompleteScenesAnimation() { return new List<string> { ch_CompleteScenesAnimation }; }
        public static List<string> formatQijuCreate(string roomNo, string username, string password, string tableInfo)
        {
            // Five elements in a fixed order: header, room number, user name, password, table
            // info.
            return new List<string> { ch_Qiju_Create, roomNo, username, password, tableInfo };
        }
    }
}

namespace GameBase {    
	/// <summary>
	/// 游戏厅通讯代理
	/// </summary>
	public class HallMsgListener : IHallCommBaseDelegate {
        //错误信息时调用函数
		public Action<TRoomErrorMsg> OnError;

        //退出大厅时调用函数
		public Action<bool, string> OnExitHall;

        //欢迎文字信息时调用函数
		public Action<TGuideMessage> OnGuideMsg;

        //毫秒计时心跳信息时调用函数
		public Action<THeartBeatMsg> OnHeartBeat;

        //大厅初始化完毕时调用函数
		public Action OnInitCompletion;

        //加进房间时调用函数
		public Action<TJoinedGameRoomInfo> OnJoinedRoom;

        //收到聊天信息时调用函数
		public Action<TChatInfo> OnChatInfo;

        //获取排队信息时调用
        public Action<TQueueInfo> OnQueueInfo;

		//公共信息响应消息超链接信息通知时调用
		public Action<GameMsgWithHyperlink, long> OnGameMsgWithHyperlink { get; set;}

        /// <summary>
        /// Each callback invokes its delegate without a null check, so every delegate must be
        /// assigned before hall messages arrive, or a NullReferenceException is thrown.
        /// </summary>
        public void didReceiveErrInHall(TRoomErrorMsg msg) {
            OnError(msg);
		}
		
        public void didReceiveExitHall(bool isSelfExit, string userName) {
            OnExitHall(isSelfExit, userName);
		}
		
        public void didReceiveGuideMessageInHall(TGuideMessage msg) {
            OnGuideMsg(msg);
		}
		
        public void didReceiveHeartTimeout(THeartBeatMsg msg) {
            OnHeartBeat(msg);
		}

        public void didReceiveGameMsgWithHyperlink(GameMsgWithHyperlink msg, long receiveTimeTicks) {
            // The receive time in ticks is passed through unchanged, together with the message.
            OnGameMsgWithHyperlink(msg, receiveTimeTicks);
        }
		
        public void didReceiveInitCompletion() {
            OnInitCompletion();
		}
		
        public void didReceiveJoinedRoom(TJoinedGameRoomInfo roomInfo) {
            OnJoinedRoom(roomInfo);
		}
	
		public void didReceivePlayerChat(TChatInfo info) {
            OnChatInfo(info);
		}

        public void updateQueueInfo(TQueueInfo info) {
            // Queue updates are forwarded like the other callbacks, to OnQueueInfo.
            OnQueueInfo(info);
        }
	}
}
