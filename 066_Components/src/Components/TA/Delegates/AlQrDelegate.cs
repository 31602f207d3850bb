/*
 * Transaction delegate registered for ITransactionDelegate under the key "aliScan". It adds QR
 * mode and width pairs to the prepay request and otherwise relies on the QrDelegate base.
 */
using System.Collections.Generic;
using Components.Pay;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;
using UnityEngine;
using Unity;
using Unity.Resolution;

namespace Components.TA.Delegates
{
    [AutoRegister(typeof(ITransactionDelegate), Key = "aliScan")]
    public class AlQrDelegate : QrDelegate
    {
        protected override IEnumerable<Pair> BuildPrepayData()
        {
            return new[]
            {
                new Pair(Edn.Kw("qr", "mode"), Edn.NewEString("4")),
                new Pair(Edn.Kw("qr", "width"), Edn.NewEInteger(128L)),
            };
        }

        /// <summary>
        /// The queue is the instance that PayCtrler's constructor registers under the name
        /// "PayCtrler".
        /// </summary>
        public AlQrDelegate(ITradeDelegate tradeDelegate, [Dependency("PayCtrler")] QueuedModelingViewController viewModelQueue) : base(tradeDelegate, viewModelQueue)
        {
        }
    }
}
