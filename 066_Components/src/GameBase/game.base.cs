/*
 * Declares the network communication contracts for the game base. A comm object is first
 * initialised with a CardNetClient and a DispatchMessage, then connected to a host and port,
 * updated with elapsed milliseconds, and finally closed or disabled. Hall interfaces expose the
 * client, dispatcher and shared HallCommDataBase, and listeners register message handlers on a
 * dispatcher. CommMsg carries a list of strings.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Pattern;

namespace GameBase
{
    public interface ICommBase: INetIODelegate
    {
        /// <summary>
        /// When isClearDispatcher is omitted it defaults to true.
        /// </summary>
        void initComm(CardNetClient netCtrl, DispatchMessage dispatcher, bool isNeedNet, bool isClearDispatcher = true);
        bool connectComm(String hostName, int port);
        void retainSuperBlockCount();
        void releaseSuperBlockCount();
        void RetainBlockCount(DispatchMessage.TChannel channel);
        void ReleaseBlockCount(DispatchMessage.TChannel channel);
        void closeComm();
        void disableComm(bool isClosed);
        void update(long msElapsed);
        CardNetClient netCtrl {get;}
    }

    public interface ICommDataSender
    {
        bool sendData(List<String> strList);
    }

    public interface IHallComm
    {
        HallCommDataBase refDataBase {get;}
        CardNetClient netCtrl {get;}
        DispatchMessage dispatcher {get;}
    }

    public interface IHallComListener
    {
        void registerMsgProcs(DispatchMessage dispatcher);
        void setCommData(HallCommDataBase data);
    }

    /// <summary>
    /// The attribute sets the channel to game.base for this message type.
    /// </summary>
    [EventQueueMessage("", "game", Channel = "game.base")] 
    public struct CommMsg
    {
        public List<String> data;
    }


    // 离开大厅的动作
    public enum ExitHallAction 
    {
        ToRoom,     // 进入某个房间
        ToHome,     // 回到平台的homescren
        /// <summary>
        /// Here None is the last member, value 2, not 0, so a default ExitHallAction is ToRoom.
        /// </summary>
        None
    }   
}
