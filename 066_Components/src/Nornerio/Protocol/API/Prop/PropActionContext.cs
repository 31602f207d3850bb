using System;
using System.Collections.Generic;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// What the user filled in for using or recycling a prop: where a real reward goes and the
    /// chosen option of a select reward. Only the parts that are set are sent.
    /// </summary>
    public class PropActionContext
    {
        public readonly Guid? ReceiverAddressId;
        public readonly string ReceiverCellphoneNumber;
        public readonly string ReceiverNickname;
        public readonly string OptionName;

        public PropActionContext(Guid? receiverAddressId, string receiverCellphoneNumber, string receiverNickname,
            string optionName = null)
        {
            ReceiverAddressId = receiverAddressId;
            ReceiverCellphoneNumber = receiverCellphoneNumber;
            ReceiverNickname = receiverNickname;
            OptionName = optionName;
        }

        /// <summary>
        /// The arguments of an action on the prop: its id and the set parts of this context.
        /// </summary>
        public Edn.EMap ToArgs(Guid propId)
        {
            var args = new List<Tuple<Edn, Edn>> {Tuple.Create(Edn.Kw("prop", "id"), Edn.NewEUuid(propId))};
            if (ReceiverAddressId != null)
                args.Add(Tuple.Create(Edn.Kw("receiver", "address-id"), Edn.NewEUuid(ReceiverAddressId.Value)));
            if (ReceiverCellphoneNumber != null)
                args.Add(Tuple.Create(Edn.Kw("receiver", "cellphone-number"), Edn.NewEString(ReceiverCellphoneNumber)));
            if (ReceiverNickname != null)
                args.Add(Tuple.Create(Edn.Kw("receiver", "nickname"), Edn.NewEString(ReceiverNickname)));
            if (OptionName != null)
                args.Add(Tuple.Create(Edn.Kw("select", "option-name"), Edn.NewEString(OptionName)));
            return Edn.MapOf(args.ToArray()) as Edn.EMap;
        }
    }
}
