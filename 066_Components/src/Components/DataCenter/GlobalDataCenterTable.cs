/*
 * Named subclasses of Map and NotNullMap that fix the key and value types for each kind of cached
 * data: game records by key and record type, props, prop third-party data, seeds, user data, rank
 * data, task progress, friend messages and generate origins. UserRankDataTable and
 * UserTaskProgressMap nest one table under a string key. Only PropTable derives from NotNullMap.
 */
using Components.GameRecord;
using Components.RankBoard;
using Components.User;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Prop;
using System.Collections.Generic;

namespace Components.DataCenter
{
    public class GameRecordMap : Map<string, Map<RecordType, List<GameRecordData>>>
    {
    }

    public class PropTable : NotNullMap<string, Property>
    {
    }

    public class PropThirdDataTable : Map<string, PropertyThirdData>
    {
    }

    public class SeedTable : Map<string, PropertySeed>
    {
    }

    public class UserInfoTable : Map<string, UserData>
    {
    }

    public class RankDataTable : Map<string, RankBoardData>
    {
    }

    public class UserRankDataTable : Map<string, RankDataTable>
    {
    }

    public class TaskProgressMap : Map<TaskProgressEventID, TaskProgressEvent>
    {
    }

    public class UserTaskProgressMap : Map<string, TaskProgressMap>
    {
    }

    public class FriendMessageMap : Map<string, List<ServerFriendHomeEventData>>
    {
    }

    public class PropGenerateOriginMap : Map<string, IGenerateOrigin>
    {
    }
}
