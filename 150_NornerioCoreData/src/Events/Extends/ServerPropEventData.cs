/*
 * Carries a prop event. The event names a prop id and a seed id and holds a PropData with its own
 * ids, an operation type and an IGenerateOrigin. Four origin classes implement that interface, and
 * each puts a PropOriginType under the shared type key along with details of its source.
 */
using System;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerPropEventData : ServerEventData
    {
        [CommField("event/prop-id")] public string propId { get; set; }

        [CommField("event/seed-id")] public string seedId { get; set; }

        /// <summary>
        /// PropData repeats the two ids under prop/ keys, so the event and its PropData can each
        /// carry them.
        /// </summary>
        [CommField("event/prop")] public PropData Prop { get; set; }
    }

    public class PropData
    {
        [CommField("prop/id")] public string PropId { get; set; }

        [CommField("prop/seed-id")] public string SeedId { get; set; }

        [CommField("prop/op.type")] public PropOperationType OperationType { get; set; }

        [CommField("generate/origin")] public IGenerateOrigin GenerateOrigin { get; set; }
    }

    public class DefaultGenerateOrigin : IGenerateOrigin
    {
        [CommField("type")] public PropOriginType Type;
    }

    public class AppendBalanceGenerateOrigin : IGenerateOrigin
    {
        [CommField("type")] public PropOriginType Type;
        [CommField("effect-user")] public string EffectUser;
        [CommField("money")] public long Money;
        [CommField("game-id")] public string GameId;
    }

    /// <summary>
    /// Inherits every member of TaskProgressEvent and adds only the origin type.
    /// </summary>
    public class TaskGenerateOrigin : TaskProgressEvent, IGenerateOrigin
    {
        [CommField("type")] public PropOriginType Type;
    }

    public class HaloRewardGenerateOrigin : IGenerateOrigin
    {
        [CommField("type")] public PropOriginType Type;
        [CommField("halo-store-id")] public string HaloStoreId;
    }
}
