/*
 * Extends the base character with per-game state: ready flag, user state, chips won, time bank,
 * pending grade upgrade, and delegate and timeout flags. assign and deepCopy keep that state
 * across copies. correctInfo applies a pending upgrade and returns everything to the pre-game
 * state, and the Make methods turn the data into view models.
 */
using UnityEngine;
using Nornerio.CoreData;
using Components.PlayerInfo;

namespace GameBase
{
    ///<summary>
    ///
    /// 棋局中玩家状态
    ///</summary>
    public class TGameRoomCharacter : TCharacterBase
    {
        public bool m_Ready = false;                        //准备
        public TUserState m_State = TUserState.dtNormal;    //状态
        /// <summary>
        /// Winnings of the current game; cleared by reset and correctInfo, and subtracted from
        /// m_Chip for the self seat in MakeInfoChangesModel.
        /// </summary>
        public long m_WonChip = 0;                  //赢取的筹码
        public int m_RemainOperationTime;
        /// <summary>
        /// Pending grade from the game, compared with m_Grade by grade, upgrade and correctInfo.
        /// </summary>
        public TGrade m_UpgradeInfo;
        public bool m_IsInSvrDelegate;                      //服务器代理中
        public bool m_IsTimeout;                            //超时
        
        public override void assign(TCharacterBase src)
        {
            if (src != null && src != this)
            {
                // When src is a plain TCharacterBase, this character's own room state is
                // snapshotted before base.assign overwrites the shared fields, then restored, so
                // the room state survives. deepCopy calls assign with a TGameRoomCharacter, so the
                // snapshot path does not recurse.
                TGameRoomCharacter restoreData = null;

                if (src is TGameRoomCharacter)
                {
                    restoreData = (TGameRoomCharacter)src;
                }
                else
                {
                    restoreData = (TGameRoomCharacter)deepCopy();
                }

                base.assign(src);
                restoreInfo(restoreData);
            }
        }

        public override void reset()
        {
            base.reset();
            m_UpgradeInfo.reset();
            // The time bank restarts at msTimeBankSpan, not at zero; correctInfo does the same.
            m_RemainOperationTime = TOnlineGameInfos.instance().msTimeBankSpan;
            m_IsInSvrDelegate = false;
            m_IsTimeout = false;
            m_WonChip = 0;
            m_State = TUserState.dtNormal;
            m_Ready = false;
        }

        public override TCharacterBase deepCopy()
        {
            TGameRoomCharacter copy = new TGameRoomCharacter();
            copy.assign(this);
            return copy;
        }

        ///<summary>矫正信息，回到未准备状态，状态</summary>
        public virtual void correctInfo()
        {
            m_WonChip = 0;

            // Applies the pending grade when it is higher, or the same grade with more experience.
            // With current 3/100, a pending 3/150 or 4/0 applies, while a pending 3/100 does not.
            if ( upgrade || ( m_UpgradeInfo.grade == m_Grade.grade && m_UpgradeInfo.curExp > m_Grade.curExp ) )
            {
                SetGradeInGame(m_UpgradeInfo);
            }

            m_RemainOperationTime = TOnlineGameInfos.instance().msTimeBankSpan;
            // The pending upgrade is cleared only after the check above, so that check must stay
            // before this line.
            m_UpgradeInfo.reset();
            m_Ready = false;
            m_IsInSvrDelegate = false;
            m_IsTimeout = false;
            m_State = TUserState.dtNormal;
        }

        private void restoreInfo(TGameRoomCharacter newData)
        {
            m_UpgradeInfo = newData.m_UpgradeInfo;
            m_RemainOperationTime = newData.m_RemainOperationTime;
            m_IsInSvrDelegate = newData.m_IsInSvrDelegate;
            m_IsTimeout = newData.m_IsTimeout;
            m_WonChip = newData.m_WonChip;
            m_State = newData.m_State;
            m_Ready = newData.m_Ready;
        }

        public int grade
        {
            get
            {
                // Reports the higher of the pending and current grade, e.g. 5 while an upgrade
                // from 4 to 5 is pending.
                if (m_UpgradeInfo.grade > m_Grade.grade)
                {
                    return m_UpgradeInfo.grade;
                }
                return m_Grade.grade;
            }
        }

        public bool upgrade
        {
            get
            {
                return m_UpgradeInfo.grade > m_Grade.grade;
            }
        }

        /// <summary>语音服务器账号信息</summary>
        public PlayerVoiceInfo VoiceInfo
        {
            get
            {
                // A non-blank VoiceRegionId overrides the character's own region.
                var region = string.IsNullOrWhiteSpace(VoiceRegionId)
                                 ? m_Region
                                 : new TRegion { regionID = VoiceRegionId };
                region.regionID = CompleteRegionId(region.regionID);

                return new PlayerVoiceInfo
                {
                    sex = AvatarSex,
                    region = region,
                };
            }
        }

        private string CompleteRegionId(string regionId)
        {
            // Region ids shorter than four characters are right-padded with '0', so "12" becomes
            // "1200".
            if (regionId.Length < 4)
            {
                return regionId.PadRight(4, '0');
            }
            return regionId;
        }


        public virtual Components.PlayerInfo.PlayerInfoViewModel MakeInfoViewModel()
        {
            return new PlayerInfoViewModel
            {
                Name = m_Name,
                WeiXinName = m_Nickname,
                Money = m_Chip,
                Gem = m_Gem,
                grade = m_Grade.grade,
                Region = m_Region.regionName,
                ConsortiaLevel = m_Consortia.Level,
                ConsortiaName = m_Consortia.Name,
                State = m_State,
                Avatar = m_Avatar,
                Sex = AvatarSex,
            };
        }

        public PlayerInfoChangesModel MakeInfoChangesModel(TSeatType seatType)
        {
            long oldMoney;
            // For the self seat, old money is m_Chip minus m_WonChip, so 1500 chips with 300 won
            // gives 1200; other seats use m_Chip unchanged.
            if (seatType.isSelf)
            {
                oldMoney = m_Chip - m_WonChip;
            }
            else
            {
                oldMoney = m_Chip;
            }

            return new PlayerInfoChangesModel()
            {
                oldMoney = oldMoney,
                moneyChange = m_WonChip,
                oldGrade = m_Grade,
                newGrade = m_UpgradeInfo,
            };
        }
    }
}
