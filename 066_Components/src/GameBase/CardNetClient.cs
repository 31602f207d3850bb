/*
 * Sends and receives string-list messages over an asynchronous TCP connection. sendData logs the
 * list, packs it through CardDataPack with the next packet ID and hands the bytes to the TCP
 * client; readData takes one received packet and unpacks it. Each instance keeps its own packet ID
 * counter, which restarts at 1 on close.
 */
using System;
using GameBase.EngineImport;
using System.Text;
using System.Collections.Generic;
using GameBase.Services;
using UnityEngine;

namespace GameBase
{
    public class CardNetClient
    {
        public CardNetClient()
        {
            m_NetCtrl = new AsyncTcpClient();           
        }
        public void connect(string hostName, int port)
        {
            m_NetCtrl.connect(hostName, port);
        }

        public bool sendData(Encoding destEncoding, List<string> strList)
        {
            UnityImport.printStringList("SendMsg:", strList, System.DateTime.Now.Ticks);
            byte[] data;
            int length;
            CardDataPack.packageStrList(getPackID(), destEncoding, strList, out data, out length);
            // An empty list packs to length 0 and returns false without sending, though a packet
            // ID has already been used up.
            return ((length > 0) && m_NetCtrl.sendData(data, length));
        }

        /// <summary>
        /// Returns true only when a packet was read and unpacked; receivedTimeTicks is set as soon
        /// as a packet is read, even if unpacking then fails.
        /// </summary>
        public bool readData(Encoding srcEncoding, out List<string> strList, out long receivedTimeTicks)
        {
            receivedTimeTicks = 0;
            strList = null;

            TNetData netData;
            if (m_NetCtrl.readData(out netData))
            {
                receivedTimeTicks = netData.receivedTimeTicks;
                if (CardDataPack.unpackData(netData.data, srcEncoding, out strList))
                {
                    return true;
                }
            }
            return false;
        }

        public void close() {
            resetPackID();
            m_NetCtrl.close();
        }

        public void setDelegate(INetIODelegate ioDelegate)
        {
            if (m_NetCtrl != null)
            {
                m_NetCtrl.setDelegate(ioDelegate);
            }
        } 

        /// <summary>
        /// Returns the current ID and then advances it; after 255 it wraps to 1, so IDs cycle from
        /// 1 to 255 and 0 never occurs.
        /// </summary>
        private byte getPackID() {
            int id = m_PackID;
            m_PackID++;
            if (m_PackID > 0xFF) {
                m_PackID = MinPackID;
            }

            return (byte)id;
        }

        private void resetPackID() {
            m_PackID = MinPackID;
        }
        private AsyncTcpClient m_NetCtrl;
        
        //数据包的编号范围
        private const int MinPackID = 0x01;
        private int m_PackID = MinPackID;
    }
}
