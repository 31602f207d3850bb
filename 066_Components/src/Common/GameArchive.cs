/*
 * Keeps the player's local settings and per-user records in one ini-style archive file, loading
 * all of it in the constructor and rewriting it through saveData. Simple settings are stored as
 * text, while richer data (login info set, highlight-store user list, policy versions, highlight
 * counts, guide links) is stored as JSON text in the same Generic section. Most mutators follow
 * one pattern: change the field, set m_Changed, then call saveData, which writes only while
 * m_Changed is true and clears it first. Per-user data is separated by
 * App.database.CurrentUsername, either as a field on each entry or as a prefix on dictionary keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components;
using Components.Guide.Scripts;
using Components.Topic;
using GameBase;
using GameBase.EngineImport;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using LitJson;
using UnityEngine;
using ViewComponents.Async;

namespace Common {
    public class GameArchive {
        //用户设置项
        private const string GenericSection = "Generic";
        private const string KeySound = "Sound";
        private const string KeyMusic = "Music";
        private const string KeyRtc = "Rtc";
        private const string KeySoundVolume = "SoundVolume";
        private const string KeyMusicVolume = "MusicVolume";
        private const string KeyRtcVolume = "KeyRtcVolume";
        private const string KeyVibration = "Vibration";
        /// <summary>
        /// These defaults last only until readDatas runs in the constructor, which replaces each
        /// one with the stored value or with the default text passed to readValue.
        /// </summary>
        private bool m_IsSoundOpened = true;
        private bool m_IsMusicOpened = true;
        private bool m_IsRtcOpened = true;
        private float m_SoundVolume = 1;
        private float m_MusicVolume = 1;
        private float m_RtcVolume = 1;
        private bool m_IsVibrationOpened = true;

        //游戏用户数据存档文件名
        private const string ArchiveFileName = "GameArchive.dat";

        #region ini存档配置
        /// <summary>
        /// Dirty flag that mutators set and saveData clears before writing; while it is false,
        /// saveData does nothing, so a change that does not set it is not written.
        /// </summary>
        private bool m_Changed = false;

        /// <summary>
        /// Resets the online login data before readDatas fills the fields from the archive file.
        /// </summary>
        public GameArchive() {
            m_OnlineArchiveData.reset();
            m_IsSoundOpened = true;
            m_IsPlayedSceneInitialAnimation = false;
            readDatas();
        }

        /// <summary>
        /// Reads the file once, then pulls each key from the Generic section, using the supplied
        /// default when a key is absent; a "1" default means a setting is on until the archive says
        /// otherwise.
        /// </summary>
        private void readDatas() {
            IniFile iniFile = new IniFile(UnityImport.getValidFileName(ArchiveFileName), Configs.gameKey, true);
            iniFile.readFile();

            m_OnlineArchiveData.Read(iniFile); //【上次登录数据】

            string str;
            str = iniFile.readValue(GenericSection, KeySound, "1");
            m_IsSoundOpened = SysImport.strToBool(str);

            str = iniFile.readValue(GenericSection, KeyMusic, "1");
            m_IsMusicOpened = SysImport.strToBool(str);

            str = iniFile.readValue(GenericSection, KeyRtc, "1");
            m_IsRtcOpened = SysImport.strToBool(str);

            str = iniFile.readValue(GenericSection, KeySoundVolume, "1");
            // float.TryParse writes 0 into the field when the text does not parse, so an
            // unreadable volume becomes 0 rather than the default of 1.
            float.TryParse(str, out m_SoundVolume);

            str = iniFile.readValue(GenericSection, KeyMusicVolume, "1");
            float.TryParse(str, out m_MusicVolume);

            str = iniFile.readValue(GenericSection, KeyRtcVolume, "1");
            float.TryParse(str, out m_RtcVolume);

            str = iniFile.readValue(GenericSection, KeyVibration, "1");
            m_IsVibrationOpened = SysImport.strToBool(str);

            // 为应对忘记播放场景初始化动画的情形
            str = iniFile.readValue(GenericSection, KeyIsPlayedSceneInitialAnimation, "0");
            m_IsPlayedSceneInitialAnimation = SysImport.strToBool(str);

            // A missing channel key gives an empty string, so a missing key and an empty stored
            // value cannot be told apart.
            m_GameChannelInfo = iniFile.readValue(GenericSection, KeyGameChannel, string.Empty);

            // A missing or non-numeric exit time leaves m_lastExitAppTime at 0.
            long.TryParse(iniFile.readValue(GenericSection, KeyLastExitApp, "0"), out m_lastExitAppTime);
            
            var json = iniFile.readValue(GenericSection, KeyUserLoginInfoSet, "");
            // For empty text or a parse failure, ParseJson returns a new UserLoginInfoSet instead
            // of throwing.
            m_UserLoginInfoSet = GameArchiveJsonHelper.ParseJson<UserLoginInfoSet>(json);
            
            m_privacyPolicyVersion = iniFile.readValue(GenericSection, KeyPrivacyPolicyVersion, "0.0");
            
            str = iniFile.readValue(GenericSection, KeyClickedHighlightStoreUsers, "");
            m_UserHighlightStoreData = GameArchiveJsonHelper.ParseJson<UserHighlightStoreData>(str);
            
            // The "[]" default gives an empty array; a parse failure is logged and also replaced
            // by an empty array.
            var key_UserPolicyVersions = iniFile.readValue(GenericSection, KeyUserPolicyVersions, "[]");
            try {
                m_userPolicyVersions = JsonMapper.ToObject<string[]>(key_UserPolicyVersions);
            } catch (Exception e) {
                DebugWrapper.LogException(new Exception("从存档读取隐私政策版本时发生异常！", e));
                m_userPolicyVersions = new string[0];
            }

            // -1 is used when no frame rate was stored; text that does not parse becomes 0 through
            // TryParse.
            str = iniFile.readValue(GenericSection, KeyFrameRate, "-1");
            int.TryParse(str, out m_FrameRate);

            var data = iniFile.readValue(GenericSection, KeyHighlightInfo, "");
            m_HighlightInfo = GameArchiveJsonHelper.ParseJson<Dictionary<string, int>>(data);
            // Guide links of all users share one list; CurrentUserGuide filters it by user name at
            // lookup time.
            _guideArchive = GameArchiveJsonHelper.ParseJson<List<ArchiveGuide>>(iniFile.readValue(GenericSection, KeyGuideHyperlink, ""));
        }

        /// <summary>
        /// Builds an IniFile for the same path and writes every key that readDatas reads, so a new
        /// stored value has to be added in both methods. The flag is cleared before writing, so a
        /// call with nothing changed returns at once.
        /// </summary>
        public void saveData() //存储数据
        {
            if (m_Changed) {
                m_Changed = false;

                var iniFile = new IniFile(UnityImport.getValidFileName(ArchiveFileName), Configs.gameKey, true);

                m_OnlineArchiveData.Write(iniFile); //【保存结果】

                iniFile.writeValue(GenericSection, KeySound, SysImport.boolToStr(m_IsSoundOpened));
                iniFile.writeValue(GenericSection, KeyMusic, SysImport.boolToStr(m_IsMusicOpened));
                iniFile.writeValue(GenericSection, KeyRtc, SysImport.boolToStr(m_IsRtcOpened));
                iniFile.writeValue(GenericSection, KeySoundVolume, m_SoundVolume.ToString());
                iniFile.writeValue(GenericSection, KeyMusicVolume, m_MusicVolume.ToString());
                iniFile.writeValue(GenericSection, KeyRtcVolume, m_RtcVolume.ToString());
                iniFile.writeValue(GenericSection, KeyVibration, SysImport.boolToStr(m_IsVibrationOpened));
                iniFile.writeValue(GenericSection, KeyPrivacyPolicyVersion, m_privacyPolicyVersion);
                // 为应对忘记播放场景初始化动画的情形
                iniFile.writeValue(GenericSection, KeyIsPlayedSceneInitialAnimation,
                    SysImport.boolToStr(m_IsPlayedSceneInitialAnimation));
                iniFile.writeValue(GenericSection, KeyGameChannel, m_GameChannelInfo);

                iniFile.writeValue(GenericSection, KeyLastExitApp, m_lastExitAppTime.ToString());

                // ToJson returns an empty string if serialisation throws, and ParseJson later
                // reads that empty text back as a new empty object.
                iniFile.writeValue(GenericSection, KeyUserLoginInfoSet,
                    GameArchiveJsonHelper.ToJson(m_UserLoginInfoSet));
                iniFile.writeValue(GenericSection, KeyClickedHighlightStoreUsers, GameArchiveJsonHelper.ToJson(m_UserHighlightStoreData));
                iniFile.writeValue(GenericSection, KeyUserPolicyVersions, JsonMapper.ToJson(m_userPolicyVersions));
                    
                iniFile.writeValue(GenericSection, KeyFrameRate, m_FrameRate.ToString());
                iniFile.writeValue(GenericSection, KeyHighlightInfo, JsonMapper.ToJson(m_HighlightInfo));
                iniFile.writeValue(GenericSection, KeyGuideHyperlink, JsonMapper.ToJson(_guideArchive));
                iniFile.saveFile();
            }
        }
        #endregion ini存档配置


        #region 多用户信息存档

        #region 过场引导
        /// <summary>
        /// Each entry pairs a user name with one guide link; the whole list is written on every
        /// save.
        /// </summary>
        private List<ArchiveGuide> _guideArchive;

        /// <summary>
        /// Appends rather than replaces, so adding the same guide twice leaves two entries, and
        /// GetGuideHyperlink returns the first of them.
        /// </summary>
        public void UpdateGuideHyperlink(GuideHyperlink guideHyperlink) {
            _guideArchive.Add(new ArchiveGuide {
                UserName = App.database.CurrentUsername,
                Hyperlink = guideHyperlink
            });
            // Marks the save dirty so this save always writes the new link.
            m_Changed = true;
            saveData();
        }

        /// <summary>
        /// Deferred LINQ query: it is evaluated on each use, so it filters by whatever user name is
        /// current at enumeration time.
        /// </summary>
        private IEnumerable<GuideHyperlink> CurrentUserGuide => _guideArchive
            .Where(g => g.UserName == App.database.CurrentUsername)
            .Select(g => g.Hyperlink);

        /// <summary>
        /// Waits until CurrentUsername is non-null, because before that the user filter would only
        /// match entries stored with a null name. Returns the first of this user's links whose
        /// GuideId is non-null and contains guideID, or null if none does.
        /// </summary>
        public async Task<GuideHyperlink> GetGuideHyperlink(string guideID) {
            await new WaitUntil(CurrentUsr);
            return CurrentUserGuide.FirstOrDefault(g => g != null && g.GuideId != null && g.GuideId.Contains(guideID));
        }

        /// <summary>
        /// Condition polled by the WaitUntil in GetGuideHyperlink.
        /// </summary>
        private bool CurrentUsr() => App.database.CurrentUsername != null;

        /// <summary>
        /// Unlike GetGuideHyperlink, this search does not filter by user, so it removes the first
        /// matching entry of any user, and only one entry per call. Entries with a null link or
        /// GuideId are skipped by the null-conditional checks.
        /// </summary>
        public bool RemoveGuideHyperlink(string guideID) {
            var index = _guideArchive.FindIndex(g => g?.Hyperlink?.GuideId != null && g.Hyperlink.GuideId.Contains(guideID));
            if (index != -1) {
                _guideArchive.RemoveAt(index);
                // Marks the save dirty so the removal is always written.
                m_Changed = true;
                saveData();
                return true;
            }

            return false;
        }

       

        #endregion


        #region 皮肤展示统计与限时皮肤
        /// <summary>
        /// An existing count is increased by times rather than overwritten. The key is the user
        /// name concatenated with id: for user "u1" and id "s7" the key is "u1s7", and a call with
        /// 3 followed by a call with 2 stores 5.
        /// </summary>
        public void SetHighlightShowTimes(string id, int times) {
            id = App.database.CurrentUsername + id;
            if (m_HighlightInfo.ContainsKey(id)) {
                m_HighlightInfo[id] += times;
            }else
                m_HighlightInfo.Add(id, times);
            // Marks the save dirty so the new count is written.
            m_Changed = true;
            saveData();
        }
        public void AddHighlightShowTimes(string id, int addTimes = 1) => 
            SetHighlightShowTimes(id, addTimes);
        /// <summary>
        /// Uses the same user-prefixed key, and returns 0 for a skin that this user has never had
        /// counted.
        /// </summary>
        public int GetHighlightShowTimes(string id) {
            id = App.database.CurrentUsername + id;
            if (!m_HighlightInfo.ContainsKey(id)) 
                return 0;
            return m_HighlightInfo[id];
        } 
        #endregion

        // 用户登录信息（本地记录登录账号信息：包含最近登录的账号信息 和 最近登录的账号列表）
        private TOnlineArchiveData m_OnlineArchiveData = new TOnlineArchiveData();
        // 登录信息集合（包含本地记录的用户信息 和 用户信息(可通过查询平台接口获取到)）
        private UserLoginInfoSet m_UserLoginInfoSet = new UserLoginInfoSet();

        /// <summary>
        /// OnLogined reports through its out argument whether anything changed, and that value
        /// becomes the dirty flag for the save that follows.
        /// </summary>
        public void onLogined(TLoginInfo newInfo) {
            m_OnlineArchiveData.OnLogined(newInfo, out m_Changed);
            saveData();
        }

        // 从「最近登录的账号」列表中删除指定账号信息
        public void deleteRecentAccount(TLoginInfo loginInfo) {
            // The returned bool becomes the dirty flag, so saveData writes only when an account
            // was actually removed.
            m_Changed = m_OnlineArchiveData.DeleteRecentAccount(loginInfo);
            saveData();
        }

        /// <summary>
        /// Like the other setting setters, it saves only when the value differs, so assigning the
        /// same value again does no file work.
        /// </summary>
        public bool isSoundOpened {
            get => m_IsSoundOpened;
            set {
                if (m_IsSoundOpened != value) {
                    m_IsSoundOpened = value;
                    m_Changed = true;
                    saveData();
                }
            }
        }

        public bool isMusicOpened {
            get => m_IsMusicOpened;
            set {
                if (m_IsMusicOpened != value) {
                    m_IsMusicOpened = value;
                    m_Changed = true;
                    saveData();
                }
            }
        }

        public bool isRtcOpened {
            get => m_IsRtcOpened;
            set {
                if (m_IsRtcOpened != value) {
                    m_IsRtcOpened = value;
                    m_Changed = true;
                    saveData();
                }
            }
        }

        /// <summary>
        /// Volumes are compared by exact float equality, so any difference, however small, triggers
        /// a save.
        /// </summary>
        public float soundVolume {
            get => m_SoundVolume;
            set {
                if (m_SoundVolume == value) return;
                m_SoundVolume = value;
                m_Changed = true;
                saveData();
            }
        }

        public float musicVolume {
            get => m_MusicVolume;
            set {
                if (m_MusicVolume == value) return;
                m_MusicVolume = value;
                m_Changed = true;
                saveData();
            }
        }

        public float rtcVolume {
            get => m_RtcVolume;
            set {
                if (m_RtcVolume == value) return;
                m_RtcVolume = value;
                m_Changed = true;
                saveData();
            }
        }
        
        public bool isVibrationOpened {
            get => m_IsVibrationOpened;
            set {
                if (m_IsVibrationOpened != value) {
                    m_IsVibrationOpened = value;
                    m_Changed = true;
                    saveData();
                }
            }
        }
        
        /// <summary>
        /// 获取上次登录信息
        /// </summary>
        public TLoginInfo LastLoginInfo => m_OnlineArchiveData.LatestLoginInfo;

        /// <summary>
        /// True only when the last login has a user name, that name is not the fixed name compared
        /// here, and a password hash is stored; otherwise false.
        /// </summary>
        public bool hasValidOnlineUser() => !string.IsNullOrEmpty(LastLoginInfo.userName)
                                            && !SysImport.strIsEqual(LastLoginInfo.userName, "单机用户")
                                            && !string.IsNullOrEmpty(LastLoginInfo.PasswordMD5);

        /// <summary>
        /// 最近登录的账号列表（除了包含所有登录账号信息的列表 LoginInfoSet 外，存档中还有一份仅包含最近登录账号信息的列表 RecentAccountsSet）
        /// </summary>
        public IEnumerable<TLoginInfo> RecentAccounts => m_OnlineArchiveData.RecentAccounts;

        private string m_GameChannelInfo;
        /// <summary>
        /// Unlike the other setters, this one marks the archive dirty but does not call saveData,
        /// so the value is written by the next save that another change triggers.
        /// </summary>
        public string GameChannelInfo {
            get => m_GameChannelInfo;
            set {
                if (m_GameChannelInfo != value) {
                    m_Changed = true;
                }
                m_GameChannelInfo = value;
            }
        }

        private long m_lastExitAppTime;

        /// <summary>
        /// Saves on every assignment, even when the value is unchanged.
        /// </summary>
        public long LastExitAppTime {
            get => m_lastExitAppTime;
            set {
                m_lastExitAppTime = value;
                m_Changed = true;
                saveData();
            }
        }

        private string m_privacyPolicyVersion;
        private string[] m_userPolicyVersions;

        /// <summary>
        /// One AppType keeps its version in m_privacyPolicyVersion; every other type is stored at
        /// index (int)appType in m_userPolicyVersions, which grows to fit. Example: with a length-2
        /// array and index 4, a length-5 array is created, the two old entries are copied, slots 2
        /// and 3 stay null and slot 4 gets the version. The archive is saved even if the version
        /// did not change.
        /// </summary>
        public void UpdatePrivacyPolicyVersion(string version, AppType appType) {
            if (AppType.NORNERIO == appType) {
                m_privacyPolicyVersion = version;
            }
            else {
                var index = (int)appType;
                if (m_userPolicyVersions == null) {
                    m_userPolicyVersions = new string[index + 1];
                }
                else if (index >= m_userPolicyVersions.Length) {
                    var arr = new string[index + 1];
                    Array.Copy(m_userPolicyVersions, arr, m_userPolicyVersions.Length);
                    m_userPolicyVersions = arr;
                }

                m_userPolicyVersions[index] = version;
            }
            
            m_Changed = true; //getter setter无论如何都设为脏数据
            this.saveData();
        }

        /// <summary>
        /// Other app types read from the array at their enum index, passing "0.0" as the default,
        /// which is the same default readDatas uses for the single stored version.
        /// </summary>
        public string GetPrivacyPolicyVersion(AppType appType) {
            if (AppType.NORNERIO == appType) {
                return m_privacyPolicyVersion ;
            }
            else {
                return m_userPolicyVersions.SafeGetWithDefault((int)appType, "0.0");
            }
        }

        /// <summary>
        /// Returns the live set, so a caller that changes it has to call SaveUserLoginInfoSet to
        /// persist the change.
        /// </summary>
        public UserLoginInfoSet LoginInfoSet => m_UserLoginInfoSet;

        public void SaveUserLoginInfoSet() {
            m_Changed = true; //getter setter无论如何都设为脏数据
            this.saveData();
        }

        /// <summary>
        /// 判断当前用户是否点击过高光活动获得道具跳转按钮
        /// </summary>
        public bool IsNeedHighlightStore => !m_IsReceivedHighlightEvent 
                                            && !String.IsNullOrEmpty(App.database.CurrentUsername)
                                            && !m_UserHighlightStoreData.ClickedHighlightStoreUsers.Contains(App.database.CurrentUsername);

        /// <summary>
        /// 当前用户屏蔽高光活动获得道具跳转按钮
        /// </summary>
        public void CancelStoreHighlight() {
            // IsNeedHighlightStore is already false when the event flag is set, when no user name
            // is current, or when the user is already listed, so a user is added at most once and
            // an empty name is never added.
            if(m_IsReceivedHighlightEvent || !IsNeedHighlightStore)
                return;
            
            m_UserHighlightStoreData.ClickedHighlightStoreUsers.Add(App.database.CurrentUsername);

            m_Changed = true; //getter setter无论如何都设为脏数据
            this.saveData();
        }
        /// <summary>
        /// 收到新的高光活动事件，重新显示获得高光道具跳转按钮
        /// </summary>
        public void ReceiveNewHighlightEvent() {

            // The flag lives only in memory and saveData does not write it; it starts false on
            // each run, and ResetReceiveHighlightFlag clears it again. While it is true,
            // IsNeedHighlightStore returns false and CancelStoreHighlight does nothing.
            m_IsReceivedHighlightEvent = true;
            m_UserHighlightStoreData.ClickedHighlightStoreUsers.Remove(App.database.CurrentUsername);
                
            m_Changed = true; //getter setter无论如何都设为脏数据
            this.saveData();
        }

        /// <summary>
        /// Called through the LoginSuccessTopic subscription that Subscribe sets up.
        /// </summary>
        public void ResetReceiveHighlightFlag() {
            m_IsReceivedHighlightEvent = false;
        }

        /// <summary>
        /// Holds -1 when the archive had no frame-rate key.
        /// </summary>
        public int FrameRate {
            get => m_FrameRate;
            set {
                if (m_FrameRate != value) {
                    m_Changed = true;
                    m_FrameRate = value;
                    saveData();
                }
            }
        }

        /// <summary>
        /// Keeps archive loading and saving going on bad JSON: errors are logged, and reading
        /// returns a new T() while writing returns an empty string. The two fit together, because a
        /// failed write stores empty text and the next read turns that text into a new T().
        /// </summary>
        private static class GameArchiveJsonHelper {
            /// <summary>
            /// The new() constraint is what lets this method return a default instance for empty
            /// input and for parse failures.
            /// </summary>
            public static T ParseJson<T>(string json) where  T : new() {
                if (String.IsNullOrEmpty(json)) {
                    return new T();
                }
                try {
                    return JsonMapper.ToObject<T>(json);
                }
                catch (Exception e) {
                    DebugWrapper.LogExceptionWithExtraMessage(e, $"从存档文件读取数据时出错：反序列化json为类型{typeof(T)}失败！");
                    return new T();
                }
            }
            
            public static string ToJson<T>(T obj) {
                try {
                    return JsonMapper.ToJson(obj);
                }
                catch (Exception e) {
                    DebugWrapper.LogExceptionWithExtraMessage(e, "保存数据到存档时出错：序列化为json失败！");
                    return String.Empty;
                }
            }
        }

        private const string
            KeyUserLoginInfoSet = "UserLoginInfoSet";

        private const string
            KeyPrivacyPolicyVersion = "PrivacyPolicyVersion";
        private const string KeyUserPolicyVersions = "UserPolicyVersions";

        private const string
            KeyIsPlayedSceneInitialAnimation = "IsPlayedSceneInitialAnimation";

        private bool m_IsPlayedSceneInitialAnimation;

        private const string
            KeyGameChannel = "GameChannelInfo";

        private const string
            KeyLastExitApp = "LastExitAppTime"; //上次退出游戏时间

        #region 高光活动屏蔽用户名单

        private const string
            KeyClickedHighlightStoreUsers = "ClickedHighlightStoreUsers";

        /// <summary>
        /// Filled by readDatas through ParseJson; CancelStoreHighlight adds user names to its
        /// ClickedHighlightStoreUsers list and ReceiveNewHighlightEvent removes them.
        /// </summary>
        private UserHighlightStoreData m_UserHighlightStoreData;

        /// <summary>
        /// 记录是否在高光活动中获得返回商店地道具的跳转按钮
        /// </summary>
        private bool m_IsReceivedHighlightEvent = false;
        #endregion

        #region 皮肤展示统计
        private int m_FrameRate;
        private const string
            KeyFrameRate = "FrameRate";

        /// <summary>
        /// Keys are the user name plus a skin id, and values are accumulated show counts; see
        /// SetHighlightShowTimes.
        /// </summary>
        private Dictionary<string, int> m_HighlightInfo;
        private const string KeyHighlightInfo = "HighlightInfo";
        #endregion 皮肤展示统计与限时皮肤

        #region 过场引导

        private const string KeyGuideHyperlink = "GuideHyperlink";
        #endregion
        
            
        #endregion 多用户信息存档

        #region Topic事件

        /// <summary>
        /// Disposing the returned subscription stops ResetReceiveHighlightFlag from running on
        /// login success.
        /// </summary>
        public IDisposable Subscribe(PubSub topics) {
            return ExtSubscriber.Subscribe<LoginSuccessTopic>(topics, ResetReceiveHighlightFlag);
        }

        #endregion
    }
}
