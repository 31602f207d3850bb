/*
 * Gives a server view the bet and name of each server for a game type, plus that game's logo
 * prefab, from a ScriptableObject asset. Server data is read from the Clojure map stored in
 * GameServers under the game type's keyword. The logo comes from the configured prop-and-reward
 * object config, keyed by the game type's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Prop.View;
using Common;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Games;
using UnityEngine;
using static Components.GameEntrance.GameEntranceCtrler;
using DataConverter = Components.GameEntrance.DataConverter;
using Components.Prop;

namespace Components.GamePropsStore.Scripts.View.GameServer
{
    [CreateAssetMenu(fileName = "游戏倍场道具数据提供器", menuName = "NORNERIO/游戏倍场道具数据提供器", order = 0)]
    public class GameServerPropViewDataProvider : ScriptableObject, GameServerPropView.IServerDataProvider
    {
        [SerializeField] private PropAndRewardObjectConfig propAndRewardObjectConfig;
        
        public IEnumerable<(long bet, string best)> GetServers(ServerGameType gameType)
        {
            var servers = ClojureObjectConverter.CastMap(
                ClojureObjectConverter.Get(GameServers, ExtendServerGameType.ToKeyword(gameType)));
            // Each map entry's value is one server record. When the lookup yields no map, the
            // null-conditional chain falls back to an empty sequence rather than null.
            return servers
                ?.Cast<clojure.lang.IMapEntry>().Select(kv => kv.val())
                .Select(s => (DataConverter.GetFieldBetCount(s), DataConverter.GetFieldName(s)))
                ?? Enumerable.Empty<(long bet, string best)>();
        }

        public GameObject GetGameLogoPrefab(ServerGameType gameType)
        {
            // Looks up by the enum name, so the config must hold an entry whose key matches
            // gameType.ToString().
            return propAndRewardObjectConfig.GetApprPrefab(gameType.ToString()).Object.gameObject;
        }
    }
}
