/*
 * Configures a task prop: whether it is a mainline task, which seed ids it rewards, and the games
 * and servers it applies to, each read from its CommField key.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    [Serializable]
    public class PropertyTask
    {
        [CommField("task/mainline-task?")] public bool IsMainlineTask;
        [CommField("task/reward-seed-ids")] public string[] RewardSeedIds;
        [CommField("task/games")] public ServerGameType[] GameTypes;
        [CommField("task/servers")] public string[] ServerNames;
    }
}
