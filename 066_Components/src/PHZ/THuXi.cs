/*
 * Scoring data on the "game.phz" channel: an enum of MingTangType codes, a per-seat HuXi count,
 * one card pattern with its HuXi, and a no-win message.
 */
using DG.Tweening;
using GameBase;
using PDK;
using PHZ;

namespace PHZ
{
    public enum MingTangType
    {
        /// <summary>
        /// Values run explicitly from 0 to 31, so the default MingTangType is unknownMingtTang.
        /// </summary>
        unknownMingtTang = 0,
        dianpao = 1,
        pinghu = 2,
        zimo = 3,
        xiaohuzimo = 4,
        dianhu = 5,
        honghu = 6,
        duiduihu = 7,
        pengpenghu = 8,
        jiangjianghu = 9,
        wuhu = 10,
        dazi = 11,
        xiaozi = 12,
        haidihu = 13,
        haidilaoyue = 14,
        quanqiuren = 15,
        qiqiaodui = 16,
        gangshanghua = 17,
        qiangganghu = 18,
        gangshangpao = 19,
        haohuaqiqiaodui = 20,
        shuanggangshangpao = 21,
        shuanggangshanghua = 22,
        sixi = 23,
        banbanhu = 24,
        queyise = 25,
        liuliushun = 26,
        santong = 27,
        shuahou = 28,
        qingyise = 29,
        dihu = 30,
        tianhu = 31,
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TTableHuXi
    {
        public int SeatIndex;
        public int HuXiCount;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TSinglePaiXing
    {
        /// <summary>
        /// Cards of one pattern travel with its name string and its HuXi count, so a receiver can
        /// show them without a lookup.
        /// </summary>
        public ScripCardType.TScripCardNo[] CardNos;
        public string CardTypeName;
        public int HuXiCount;
    }

    [EventQueueMessage("", "game", Channel = "game.phz")]
    public struct TWinNone
    {
        /// <summary>
        /// Count and CanLeaveFree are independent; neither field limits the other.
        /// </summary>
        public int Count;
        public bool CanLeaveFree;
    }
}
