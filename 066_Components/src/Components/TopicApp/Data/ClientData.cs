/*
 * Turns client metadata into four client-namespaced EDN pairs, always all four and always in the
 * same order: version, app type, delivery channel, game channel. The fields are public and
 * mutable, and the iterator reads them only when enumerated, so set them before enumerating.
 */
using Components.Extend;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;
using System;
using System.Collections.Generic;

namespace Components.TopicApp.Data
{
    public class ClientData
    {
        public string Version;
        public AppType AppType;
        public Common.AppDeliveryChannel AppDeliveryChannel;
        public string GameChannel;

        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Edn.Kw("client", "version"), EdnHelper.ToEString(Version));
            yield return Tuple.Create(Edn.Kw("client", "app-type"), AppType.ToCommFieldKw());
            yield return Tuple.Create(Edn.Kw("client", "delivery-channel"), AppDeliveryChannel.ToCommFieldKw());
            yield return Tuple.Create(Edn.Kw("client", "game-channel"), EdnHelper.ToEString(GameChannel));
        }
    }
}
