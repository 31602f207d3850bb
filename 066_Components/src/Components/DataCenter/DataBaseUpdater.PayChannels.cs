using System;
using System.Linq;
using Components.TA;
using Nornerio.CoreData.Pay;

namespace Components.DataCenter {
    public partial class DataBaseUpdater {
        /// <summary>
        /// The channels the pay center answered with, less those it did not name or left undefined.
        /// </summary>
        private static PayChannel[] GetValid(PayCenterComm.RespQueryChannels resp) =>
            resp?.channels?.Where(c => c != PayChannel.unknown && c != PayChannel.undefined).ToArray()
            ?? Array.Empty<PayChannel>();
    }
}
