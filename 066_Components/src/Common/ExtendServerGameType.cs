/*
 * Converts between the server-side game enum, the client GameType, Clojure keywords, server bind
 * names and display names. GameType conversion uses a fixed pair table. Bind names and keywords
 * come from reflection over ServerGameType members tagged with CommFieldAttribute, built once in
 * static initializers. Display names come from GameConfig through each type's game sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using clojure.lang;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;
using Nornerio.ClojureTool;

namespace Common
{
    public static class ExtendServerGameType
    {
        /// <summary>
        /// One row per game that exists on both sides. Both ToGameType and ToServerGameType search
        /// this table with First, so a value missing from it makes First throw
        /// InvalidOperationException.
        /// </summary>
        static readonly System.ValueTuple<ServerGameType, GameType>[] GameTypeAndServerGameTypePairs = new []
        {
            (ServerGameType.PHZ, GameType.PHZ),
            (ServerGameType.HGW, GameType.HGW),
            (ServerGameType.BYZP, GameType.BYZP),
            (ServerGameType.CSMJ, GameType.CSMJ),
            (ServerGameType.NCMJ, GameType.NCMJ),
            (ServerGameType.ZZMJ, GameType.ZZMJ),
            (ServerGameType.HZZZMJ, GameType.HZZZMJ),
            (ServerGameType.PDK, GameType.PDK),
            (ServerGameType.PDK15, GameType.PDK15),
            (ServerGameType.EQW, GameType.EQW),
            (ServerGameType.PRISAVIO, GameType.PRISAVIO),
            (ServerGameType.SDH, GameType.SDH),
            (ServerGameType.EDH, GameType.EDH),
            (ServerGameType.NCGZ, GameType.NCGZ),
            (ServerGameType.WELBENO, GameType.WELBENO),
            (ServerGameType.DDZ, GameType.DDZ),
            (ServerGameType.XiaoXiaoLe, GameType.XIAOXIAOLE),
            (ServerGameType.JiBuQi, GameType.JIBUQI),
            (ServerGameType.CDD, GameType.CDD),
            (ServerGameType.GD, GameType.GD),
        };

        public static GameType ToGameType(this ServerGameType serverGameType)
        {
            // Unknown, the two PHZ_20/PHZ_21 variants and Hall have no client GameType. They are
            // answered before the table lookup, which would otherwise throw.
            if (serverGameType == ServerGameType.Unknown ||
                serverGameType == ServerGameType.PHZ_20 || serverGameType == ServerGameType.PHZ_21 ||
                serverGameType == ServerGameType.Hall
                )
            {
                return GameType.Unknown;
            }
            return GameTypeAndServerGameTypePairs.First(p => p.Item1 == serverGameType).Item2;
        }

        public static ServerGameType ToServerGameType(this GameType gameType)
        {
            // Unknown and ALL have no server counterpart, so they are answered before the table
            // search.
            if (gameType == GameType.Unknown || gameType == GameType.ALL)
            {
                return ServerGameType.Unknown;
            }
            return GameTypeAndServerGameTypePairs.First(p => p.Item2 == gameType).Item1;
        }

        public static string ToFriendlyName(this ServerGameType type)
        {
            // Uses the configured short name when a config exists for the type's game sign,
            // otherwise the enum member name, e.g. "PDK".
            return GameConfig.Instance().GetConfig(type.ToGameSign())?.ShortGameName ?? type.ToString();
        }

        public static string ToFriendlyName(this GameHyperlink hyperlink)
        {
            // For a configured game the result is the short name followed by the server name.
            // Without a config, Hall shows as "大厅", and other types fall back to the server name,
            // or to the enum name when that is null.
            var shortName = GameConfig.Instance().GetConfig(hyperlink.gameType.ToGameSign())?.ShortGameName;
            if (!string.IsNullOrEmpty(shortName))
            {
                return shortName + hyperlink.serverName;
            }
            return hyperlink.gameType == ServerGameType.Hall ? "大厅" : hyperlink.serverName ?? hyperlink.gameType.ToString();
        }

        /// <summary>
        /// C# runs static field initializers in textual order, so this dictionary must stay
        /// declared before the keyword map built from it, and that map before the reverse map.
        /// </summary>
        static readonly Dictionary<ServerGameType, String> _gameBindNameDic = InitServerGameBindNameDic();

        static readonly Dictionary<ServerGameType, Keyword> _gameKeywordDic = _gameBindNameDic.ToDictionary(kv => kv.Key, kv => Clj.Keyword(kv.Value));

        /// <summary>
        /// ToDictionary throws on a duplicate key, so two enum members with the same bind name
        /// would make type initialization fail.
        /// </summary>
        static readonly Dictionary<Keyword, ServerGameType> _gameKeywordAntiDic = _gameKeywordDic.ToDictionary(kv => kv.Value, kv => kv.Key);

        static readonly Keyword KeyUnknown = Clj.Keyword("unknown");

        private static Dictionary<ServerGameType, String> InitServerGameBindNameDic()
        {
            // Only enum members carrying CommFieldAttribute are included. Each field is turned
            // back into its enum value by parsing the field name.
            return typeof(ServerGameType).GetFields()
                .Where(x => x.GetCustomAttribute<CommFieldAttribute>() != null)
                .ToDictionary(x => (ServerGameType)Enum.Parse(typeof(ServerGameType), x.Name), x => x.GetCustomAttribute<CommFieldAttribute>().GetBindName());
        }

        /// <summary>
        /// Unlike ToKeyword, this indexer throws KeyNotFoundException for a member without a bind
        /// name.
        /// </summary>
        public static String ToServerBindName(this ServerGameType serverGameType) => _gameBindNameDic[serverGameType];

        public static Keyword ToKeyword(this ServerGameType serverGameType) => _gameKeywordDic.TryGetValue(serverGameType, out var k) ? k : KeyUnknown;

        /// <summary>
        /// Returns Unknown for a null keyword and for any keyword that is not in the reverse map.
        /// </summary>
        public static ServerGameType ToServerGameType(this Keyword serverGameType) => serverGameType != null && _gameKeywordAntiDic.TryGetValue(serverGameType, out var t) ? t : ServerGameType.Unknown;

        public static string ToGameSign(this ServerGameType serverGameType) => GameSigns.GetGameSign(serverGameType);
    }
}
