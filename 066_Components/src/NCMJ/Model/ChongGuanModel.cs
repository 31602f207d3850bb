/*
 * Holds the seat, count and multiplier for one chong guan event.
 */
using System;
using Components;
using GameBase;
using Common;
using UnityEngine;
using static PrettyLog;

namespace NCMJ.Model
{
    [Serializable]
    [EventQueueMessage("", "game.ncmj.view")]
    public class ChongGuanModel
    {
        public TSeatType seat;
        public int chongGuanCount;
        public int chongGuanBeiShu;
    }
}
