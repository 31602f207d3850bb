/*
 * Handles two hall server messages. A user-info message is parsed into a GameUserInfoMsg and
 * merged into a character record, either an existing one or a new one, which is then added to the
 * shared user list. A not-enough-money message becomes a recharge guide message that is handed to
 * the delegate. That second handler is only reached because registerMsgProcs adds it to the
 * dispatcher after the base registrations.
 */
using UnityEngine;
using System.Collections.Generic;
using GameBase;


namespace Common
{
    public class CustomHallComm : HallCommBase
    {
        /// <summary>
        /// Parse starts at element 0, so it receives the whole list, including the element that
        /// didReceiveUserInfo reads at index 1 as the user name.
        /// </summary>
        public static void analyzeCustomPlayerInfo(ref GameUserInfoMsg chr, List<string> strList)
        {
            chr.Parse(strList, 0);
        }

        #region messge didreceive funcs for proc

        protected override void didReceiveUserInfo(List<string> strList, long receivedTimeTicks)
        {
            // strList[1] is the user name used for the lookup; a list with fewer than two elements
            // throws here.
            TCharacterBase chr = m_CommDataBase.getRefChrByUserName(strList[1]);
            // An unknown user gets a fresh, reset character, so the update below always has a
            // target.
            if (chr == null)
            {
                chr = new TCharacterBase();
                chr.reset();
            }
            var userInfo = new GameUserInfoMsg();
            analyzeCustomPlayerInfo(ref userInfo, strList);
            chr.UpdateByGameUserInfoMsg(userInfo);

            // Runs for both looked-up and newly created characters.
            m_CommDataBase.m_UserList.add(chr);
        }

        protected void didNotEnoughMoney(List<string> strList, long receivedTimeTicks)
        {
            TGuideMessage aMessage;
            aMessage = new TGuideMessage();
            aMessage.reset();
            aMessage.type = TGuideMessageType.gmRechargeGuide;
            // The second element carries the text shown in the recharge guide.
            aMessage.message = strList[1];
            // With no delegate set, the message is built and then dropped.
            if (m_DelegateBase != null)
            {
                m_DelegateBase.didReceiveGuideMessageInHall(aMessage);
            }
        }

        #endregion

        protected override void registerMsgProcs()
        {
            // The base registrations run first, so this override only adds its own message key.
            base.registerMsgProcs();
            if (m_Dispatcher != null)
            {
                m_Dispatcher.registerMsgProc("<sh_NotEnough_Money>", didNotEnoughMoney);
            }
        }
    }
}//namespace
