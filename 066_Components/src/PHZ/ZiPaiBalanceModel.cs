/*
 * Data for a settlement view: a visibility flag, the balance info, and callbacks for finish, next
 * game and return.
 */
using System;
using GameBase;

namespace PHZ{
    public class ZiPaiBalanceModel {
        public bool                 show;
		public TBalanceInfo balanceInfo;
        public Action               onFinish;
        public Action               onNextGame;
		public Action               onReturn;
	}
}
