/*
 * Plain data types for login, player grade, chat, guide messages, queueing, rooms, regions and
 * consortia info, plus two list wrappers. Response structs read a server message given as a string
 * list, with index 0 as the header, taking each field from a fixed position. reset() puts a struct
 * into its empty state. TChatInfoList and TCharacterList wrap List fields with indexers that
 * return a default value instead of throwing when out of range.
 */
using UnityEngine;
using Components;
using Nornerio.Bamboo;
using System.Collections.Generic;
using System;
using System.Linq;
using GameBase.EngineImport;

namespace GameBase
{
    /*  ********************
     *   TLoginInfo
     *  ********************
     */
    public struct TLoginInfo
    {
        /// <summary>
        /// The setter is private, so only the Build methods fill it, always in lowercase.
        /// </summary>
        public string userName
        {
            readonly get => _userName;
            private set => _userName = value;
        }

        /// <summary>
        /// Ordinal and case-insensitive, so "Bob" matches a stored "bob".
        /// </summary>
        public bool IsSameUser(string username) =>
            string.Equals(userName, username, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The username and raw password are lowercased, and the MD5 comes from the lowercased
        /// password, so "Secret" and "SECRET" give the same hash. A null password gives null for
        /// both.
        /// </summary>
        public static TLoginInfo BuildWithPwd(string userName, string password) => new()
        {
            userName = userName?.ToLower(), _passwordRaw = password?.ToLower(), _passwordMd5 = CalPasswordMD5(password)
        };
        
        /// <summary>
        /// For when the hash is already known: no raw password is kept, and the given hash is
        /// lowercased.
        /// </summary>
        public static TLoginInfo BuildWithPwdMD5(string userName, string passwordMd5) => new()
        {
            userName = userName?.ToLower(), _passwordRaw = null, _passwordMd5 = passwordMd5?.ToLower()
        };

        public static string CalPasswordMD5(string password)
        {
            // The hex result is lowercased so that it compares equal to values stored through
            // BuildWithPwdMD5.
            return password is null ? null : MD5Standard.ToMD5Str(password.ToLower()).ToLower();
        }
        
        /// <summary>
        /// True only when FeatureConfig.IsWindows is true and FeatureConfig.IsInEditor is false.
        /// </summary>
        public static bool NeedSaveRawPassword =>
            FeatureConfig.IsWindows && !FeatureConfig.IsInEditor;
        
        public string PasswordRaw
        {
            get
            {
                // Logs an error when raw passwords are not meant to be kept, but still returns the
                // stored value.
                if (!NeedSaveRawPassword)
                {
                    DebugWrapper.LogError("TLoginInfo not save password");
                }

                return _passwordRaw;
            }
        }
        
        public void ClearPassword()
        {
            // Both fields become empty strings, not null.
            _passwordMd5 = "";
            _passwordRaw = "";
        }

        public String PasswordMD5
        {
            get => _passwordMd5;
        }

        private string _userName;
        private string _passwordMd5;
        private string _passwordRaw;
        private bool _authOnTheDevice;

    }

    /*  *******************
     *   TGrade
     * ********************/
    [Serializable]
    public struct TGrade
    {
        public int grade;
        public UInt64 curExp;
        public UInt64 upgradeExp;

        public void reset()
        {
            grade = 0;
            curExp = 0;
            // Set to 1 rather than 0, so GetProgress right after reset returns 0 instead of
            // dividing by zero.
            upgradeExp = 1;
        }

        public float GetProgress()
        {
            // A float ratio; for example, curExp 30 and upgradeExp 120 give 0.25.
            return curExp * 1.0f / upgradeExp;
        }

        public Boolean IsValid()
        {
            // A grade with zero current experience counts as invalid.
            return curExp > 0 && upgradeExp != 0;
        }

        public static Boolean IsGainExperience(TGrade oldGrade, TGrade updateGrade)
        {
            // True only for growth within the same grade. A level-up returns false here and true
            // from IsUpdateGrade.
            return oldGrade.grade == updateGrade.grade && oldGrade.curExp < updateGrade.curExp;
        }

        public static Boolean IsUpdateGrade(TGrade oldGrade, TGrade updateGrade)
        {
            return updateGrade.grade > oldGrade.grade;
        }

        public static bool AreSame(TGrade oldGrade, TGrade updateGrade)
        {
            return oldGrade.grade == updateGrade.grade && oldGrade.curExp == updateGrade.curExp;
        }

        public override String ToString()
        {
            // For example, grade 3 with 30 of 120 gives "3[30/120]".
            return String.Format("{0}[{1}/{2}]", grade, curExp, upgradeExp);
        }
    }

    /*  *********************
     *    TChatInfo
     *  *********************
     */
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TChatInfo
    {
        public String m_SrcName;
        public String m_DestName;
        public String m_Content;
        public Int32 m_SrcSeatIndex;
        public Int32 m_DestSeatIndex;
        public Int32 m_SrcViewIndex;
        public Int32 m_DestViewIndex;
        public TChatType m_Type;
        public Int64 m_ReceivedTimeTicks;

        public void reset()
        {
            m_SrcName = "";
            m_DestName = "";
            m_Content = "";
            // -1 is the unset value for seat and view indices, so index 0 stays a real position.
            m_SrcSeatIndex = -1;
            m_DestSeatIndex = -1;
            m_SrcViewIndex = -1;
            m_DestViewIndex = -1;
            m_Type = TChatType.ctCommon;
            m_ReceivedTimeTicks = 0;
        }

        public static TChatType intToChatType(Int32 idx)
        {
            // Only 1, 2 and 3 have their own types; 0, negative and unknown values map to
            // ctCommon.
            switch (idx)
            {
                case 1:
                    return TChatType.ctSystem;
                case 2:
                    return TChatType.ctConsortia;
                case 3:
                    return TChatType.ctGroup;
                default:
                    return TChatType.ctCommon;
            }
        }

        /// <summary>
        /// Hall layout: source at index 1, destination at 2, content at 3 and the chat type number
        /// at 4. A non-numeric type throws FormatException.
        /// </summary>
        public static TChatInfo UnpackHallChat(List<string> strList, long receivedTimeTicks)
        {
            TChatInfo chatInfo = new TChatInfo();
            chatInfo.reset();
            chatInfo.m_SrcName = strList[1];
            chatInfo.m_DestName = strList[2];
            chatInfo.m_Content = strList[3];
            chatInfo.m_Type = TChatInfo.intToChatType(int.Parse(strList[4]));
            chatInfo.m_ReceivedTimeTicks = receivedTimeTicks;
            return chatInfo;
        }

        /// <summary>
        /// The room layout is shifted by one, with fields at 2 through 5. reset is not called here,
        /// so seat and view indices keep the struct default 0 instead of -1.
        /// </summary>
        public static TChatInfo UnpackRoomChat(List<string> strList, long receivedTimeTicks)
        {
            var chatInfo = new TChatInfo();
            chatInfo.m_SrcName = strList[2];
            chatInfo.m_DestName = strList[3];
            chatInfo.m_Content = strList[4];
            chatInfo.m_Type = TChatInfo.intToChatType(int.Parse(strList[5]));
            chatInfo.m_ReceivedTimeTicks = receivedTimeTicks;
            return chatInfo;
        }
    }

    /* ******************
     * TGuideMessage
     * ******************
     * 游戏中引导性消息
     */
    [EventQueueMessage("", "game", Channel = "game.base")]
    [CommHeader("<sh_Guide_Msg>")]
    public struct TGuideMessage : IResponse
    {
        public TGuideMessageType type;
        public String message;
        public String targetSceneId;

        public void reset()
        {
            message = "";
            targetSceneId = "";
            type = TGuideMessageType.gmNone;
        }

        public void Parse(List<string> strList, long ticks)
        {
            // Same layout as CommBase.parseGuideMessage: type number at 1, text at 2 and target
            // scene id at 3.
            reset();
            type = (TGuideMessageType) int.Parse(strList[1]);
            message = strList[2];
            targetSceneId = strList[3];
        }
    }

    /* ******************
     * TQueueInfo
     * ******************
     */
    public struct TQueueInfo
    {
        /// <summary>
        /// 当前是否在排队
        /// </summary>
        public Boolean selfIsQueue;

        /// <summary>
        /// 匹配完成
        /// </summary>
        public Boolean isMatchCompletion;

        /// <summary>
        /// 房间等级，报名任务此字段无意义，积分任务此字段为0
        /// </summary>
        public UInt32 roomLevel;

        public void reset()
        {
            // roomLevel is left unchanged.
            selfIsQueue = false;
            isMatchCompletion = false;
        }
    }

    public struct TJoinedGameRoomInfo
    {
        public String roomName;
        public Int32 seatIdx;
        public Boolean gameStarted;

        public void reset()
        {
            roomName = "";
            seatIdx = -1;
            gameStarted = false;
        }
    }

    /* ******************
     * TRegion
     * ******************
     */
    [CommHeader("<sh_Player_Region>")]
    public struct TRegion : IResponse
    {
        public String regionID;
        public String regionName;

        public void reset()
        {
            regionID = "";
            regionName = "";
        }

        public void Parse(List<string> strList, long ticks)
        {
            // Region id at index 1 and name at index 2.
            regionID = strList[1];
            regionName = strList[2];
        }
    }

    /* ******************
     * TConsortiaInfo
     * ******************
     */
    [CommHeader("<sh_Consortia_Info>")]
    public struct TConsortiaInfo : IResponse
    {
        public String Name;
        public Int32 Level;
        public Int64 Prestige;

        public void reset()
        {
            Name = "";
            Level = 0;
            Prestige = 0;
        }

        public bool Valid()
        {
            // Counts as present only when Name is non-empty.
            return !String.IsNullOrEmpty(Name);
        }

        public void Parse(List<string> strList, long ticks)
        {
            // Index 1 is skipped; name, level and prestige come from indices 2, 3 and 4. Prestige
            // goes through int.Parse, so it must fit in an Int32.
            Name = strList[2];
            Level = int.Parse(strList[3]);
            Prestige = int.Parse(strList[4]);
        }
    }

    /* ******************
     *  TChatInfoList
     * ******************/
    public class TChatInfoList
    {
        public List<TChatInfo> m_InfoList = new List<TChatInfo>();

        public int @add(TChatInfo info)
        {
            m_InfoList.Add(info);
            // Returns the position of the new entry.
            return m_InfoList.Count - 1;
        }

        public void clear()
        {
            m_InfoList.Clear();
        }

        public TChatInfo this[int index]
        {
            get
            {
                TChatInfo info = new TChatInfo();
                info.reset();
                // An out-of-range index returns a reset TChatInfo instead of throwing.
                if (index >= 0 && index < count)
                {
                    info = m_InfoList[index];
                }

                return info;
            }
        }

        public List<TChatInfo> deepCopyInfos
        {
            get
            {
                // TChatInfo is a struct, so the new list holds value copies, and changing them
                // leaves m_InfoList untouched.
                var infos = new List<TChatInfo>();
                infos.AddRange(m_InfoList);
                return infos;
            }
        }

        public int count
        {
            get { return m_InfoList.Count; }
        }
    }

    /* ******************
     *  TCharacterList
     * ******************/
    public class TCharacterList
    {
        public void clear()
        {
            m_List.Clear();
        }

        public TCharacterBase findByName(string userName)
        {
            int index = indexOf(userName);
            if (index != -1)
            {
                return m_List[index];
            }

            return null;
        }

        public int indexOf(string userName)
        {
            for (int i = 0; i < count; ++i)
            {
                var user = m_List[i];
                // Null entries are skipped, and matching follows SysImport.strIsEqual.
                if (user != null && SysImport.strIsEqual(user.m_Name, userName))
                {
                    return i;
                }
            }

            return -1;
        }

        // return index of list
        public Int32 add(TCharacterBase userBase)
        {
            if (userBase != null)
            {
                // Through add, names stay unique: an entry with the same name takes the new values
                // through assign and keeps its index.
                var index = indexOf(userBase.m_Name);
                if (index != -1)
                {
                    this[index].assign(userBase);
                    return index;
                }
                else
                {
                    return forceAdd(userBase);
                }
            }

            return -1;
        }

        // return index of list
        public Int32 forceAdd(TCharacterBase userBase)
        {
            // Appends without checking the name, so duplicates are possible here.
            if (userBase != null)
            {
                m_List.Add(userBase);
                return m_List.Count - 1;
            }

            return -1;
        }

        public Boolean deleteUserByName(string userName)
        {
            int index = indexOf(userName);
            if (index != -1)
            {
                m_List.RemoveAt(index);
                return true;
            }

            return false;
        }

        public TCharacterBase this[Int32 index]
        {
            get
            {
                // An out-of-range index returns null.
                if (index >= 0 && index < count)
                {
                    return m_List[index];
                }

                return null;
            }
        }

        public Int32 count
        {
            get => m_List.Count;
        }

        public List<TCharacterBase> deepCopyCharacters
        {
            get
            {
                var ret = new List<TCharacterBase>();
                for (var i = 0; i < m_List.Count; ++i)
                {
                    var one = m_List[i];
                    // Each entry is copied with its own deepCopy.
                    ret.Add(one.deepCopy());
                }

                return ret;
            }
        }

        public string PrintInfo()
        {
            // Each entry is formatted as its position and name, such as "0: name".
            return Formatter.Format(m_List.Select((u, i) => $"{i}: {u.m_Name}"), ", ");
        }

        public List<TCharacterBase> m_List = new List<TCharacterBase>();
    }
}
