// The GameConfig asset's per-game items (玩法配置), as the asset holds them for the older rooms: each game's sign, name,
// version and seats (Configs.syncOnlineGameInfos sets the room's player count from them) and the ZiPai rooms' private
// configs (ZiPaiRoomController reads them through Configs.getPrivateConfig). Types are looked up by name, as in Host.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Start
{
    public static class GameItems
    {
        static readonly (string sign, string name, int seats, string[] privateConfig)[] Items =
        {
            ("3DPDK", "PDK", 3, null), ("3DPDK15", "PDK15", 3, null), ("3DDDZ", "DDZ", 3, null),
            ("3DNCGZ", "NCGZ", 4, null), ("3DSITUAN", "WELBENO", 4, null),
            ("3DCSMJ", "CSMJ", 4, null), ("3DZZMJ", "ZZMJ", 4, null), ("3DHZZZMJ", "HZZZMJ", 4, null), ("3DNCMJ", "NCMJ", 4, null),
            ("3DPHZ", "PHZ", 3, new[] { "autoLastInHand", "false", "HasFanPao", "true", "checkFanPaoFromMingtang", "false", "ShowBaKuai", "true" }),
            ("3DHGW", "HGW", 3, new[] { "autoLastInHand", "false", "HasFanPao", "false", "checkFanPaoFromMingtang", "false", "ShowBaKuai", "true" }),
            ("3DBYZP", "BYZP", 3, new[] { "autoLastInHand", "false", "HasFanPao", "true", "checkFanPaoFromMingtang", "true", "ShowBaKuai", "true" }),
        };

        /// <summary>Adds the items to the GameConfig asset's list.</summary>
        public static void Add(object gameConfig)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var list = (IList)gameConfig.GetType().GetField("Item", flags).GetValue(gameConfig);
            var itemType = gameConfig.GetType().GetNestedType("ConfigItem");
            var privateType = gameConfig.GetType().GetNestedType("PrivateConfig");
            foreach (var (sign, name, seats, privateConfig) in Items)
            {
                var item = Activator.CreateInstance(itemType);
                itemType.GetField("gameName", flags).SetValue(item, name);
                itemType.GetField("GameSign").SetValue(item, sign);
                itemType.GetField("Version").SetValue(item, Application.version);
                itemType.GetField("RoomPlayerCount").SetValue(item, seats);
                var configs = (IList)Activator.CreateInstance(itemType.GetField("privateConfig").FieldType);
                for (int i = 0; privateConfig != null && i < privateConfig.Length; i += 2)
                {
                    var config = Activator.CreateInstance(privateType);
                    privateType.GetField("name").SetValue(config, privateConfig[i]);
                    privateType.GetField("value").SetValue(config, privateConfig[i + 1]);
                    configs.Add(config);
                }
                itemType.GetField("privateConfig").SetValue(item, configs);
                list.Add(item);
            }
        }
    }
}
