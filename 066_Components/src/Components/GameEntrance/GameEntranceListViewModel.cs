/*
 * View model for the game entrance list: visibility and expand flags, a top game type, selected
 * and ongoing server lists, entrance data, and a more-games entry whose callback takes a bool.
 */
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using System.Collections.Generic;

namespace Components.GameEntrance
{
    public struct GameEntranceListViewModel
    {
        public object CljModel;
        public bool IsShow;
        public bool HideByQueueing;
        public bool IsExpandServer;
        public bool IsExpandMultiPanel;
        public ServerGameType TopGameType;
        public bool ResortMultiGame;
        public List<string> SelectingMultiServers;
        public List<string> OnGoing;
        public GameTypeData[] Entrances;

        // 仅用于单入口展示的剩余资格
        public bool ShowMoreGameEntry;
        public System.Action<bool> OnSelectMoreGame;
    }
}
