/*
 * Converts between game sign strings, usually "3D" followed by a game name, and the GameType and
 * ServerGameType enums, and classifies signs into game groups. Parsing upper-cases the sign, maps
 * the room signs in RoomSigns back to their type names, strips a leading "3D", and then parses the
 * enum ignoring case. The reverse direction adds "3D" or uses the RoomSigns entry.
 */
using Nornerio.CoreData.Games;

namespace Common
{
    public class GameSigns
    {
        public const string LTDDZAPP = "LTDDZ";
        public const string Home = "3DHJD";
        public const string NORNERIO2D = "2DHJD";
        public const string PDK = "3DPDK";
        public const string PDK15 = "3DPDK15";
        public const string PHZ = "3DPHZ";
        public const string HGW = "3DHGW";
        public const string BYZP = "3DBYZP";
        public const string CSMJ = "3DCSMJ";
        public const string EDH = "3DEDH";
        public const string SDH = "3DSDH";
        public const string NCGZ = "3DNCGZ";
        public const string PRISAVIO = "3DSREQW";
        public const string WELBENO = "3DSITUAN";
        public const string DDZ = "3DDDZ";
        public const string NCMJ = "3DNCMJ";
        public const string EQW = "3DEQW";
        public const string ZZMJ = "3DZZMJ";
        public const string HZZZMJ = "3DHZZZMJ";
        public const string CDD = "3DCDD";
        public const string GD = "3DGD";

        /// <summary>
        /// True for signs in either new-game group below.
        /// </summary>
        public static bool CanSupportAsNewGame(string gameSign)
        {
            return IsNewGameFromOld(gameSign) || IsNewGame(gameSign);
        }

        public static bool IsNewGame(string gameSign)
        {
            return gameSign == CDD || gameSign == GD;
        }

        public static bool IsNewGameFromOld(string gameSign)
        {
            return gameSign == PRISAVIO || gameSign == EQW || gameSign == SDH || gameSign == EDH;
        }

        /// <summary>
        /// Like IsNewGame and IsNewGameFromOld, this compares raw strings case-sensitively, so
        /// "3dcsmj" is false even though Parse would accept it.
        /// </summary>
        public static bool IsMahjoneGame(string gameSign)
        {
            if (gameSign == CSMJ || gameSign == ZZMJ || gameSign == HZZZMJ || gameSign == NCMJ)
            {
                return true;
            }

            return false;
        }

        public static bool HasInnerHelp(GameType gameType)
        {
            return gameType == GameType.SDH
                || gameType == GameType.PDK
                || gameType == GameType.PDK15
                || gameType == GameType.EQW
                || gameType == GameType.PRISAVIO
                || gameType == GameType.NCGZ
                || gameType == GameType.WELBENO
                || gameType == GameType.DDZ
                || gameType == GameType.EDH;
        }

        /// <summary>
        /// Example: "3dsituan" upper-cases to "3DSITUAN", matches the WELBENO entry in RoomSigns,
        /// and returns "WELBENO". "3DPDK15" has no entry, so the prefix is stripped and it returns
        /// "PDK15". An empty or null sign returns null.
        /// </summary>
        private static string FormatGameSign(string gameSign)
        {
            if (string.IsNullOrEmpty(gameSign))
            {
                return null;
            }
            gameSign = gameSign.ToUpper();
            foreach (var renamed in RoomSigns)
            {
                if (renamed.Value == gameSign)
                {
                    return renamed.Key;
                }
            }
            if (gameSign.StartsWith("3D", System.StringComparison.OrdinalIgnoreCase))
            {
                gameSign = gameSign.Substring(2);
            }

            return gameSign;
        }

        /// <summary>
        /// A null from FormatGameSign fails TryParse, so it maps to Unknown.
        /// </summary>
        public static GameType Parse(string gameSign)
        {
            gameSign = FormatGameSign(gameSign);
            if (!System.Enum.TryParse(gameSign, true, out GameType gameType))
            {
                gameType = GameType.Unknown;
            }
            return gameType;
        }

        /// <summary>
        /// Same normalisation as Parse, but an unmatched sign falls back to ServerGameType.Unknown.
        /// </summary>
        public static ServerGameType ParseServerGameType(string gameSign)
        {
            gameSign = FormatGameSign(gameSign);
            if (!System.Enum.TryParse(gameSign, true, out ServerGameType serverGame))
            {
                serverGame = ServerGameType.Unknown;
            }
            return serverGame;
        }

        /// <summary>
        /// Example: "welbeno" upper-cases to "WELBENO" and returns "3DSITUAN", while "pdk" returns
        /// "3DPDK". A null argument throws on ToUpper.
        /// </summary>
        public static string FromServerGameType(string serverGameType)
        {
            serverGameType = serverGameType.ToUpper();
            return RoomSigns.TryGetValue(serverGameType, out var sign) ? sign : "3D" + serverGameType;
        }

        /// <summary>
        /// The lobby's game types whose room sign is not "3D" and the type: welbeno's is 3DSITUAN, prisavio's 3DSREQW.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> RoomSigns =
            new System.Collections.Generic.Dictionary<string, string> { ["WELBENO"] = WELBENO, ["PRISAVIO"] = PRISAVIO };

        public static string GetGameSign(ServerGameType serverGameType)
        {
            return FromServerGameType(serverGameType.ToString());
        }

        /// <summary>
        /// WELBENO maps to its room sign; every other type becomes "3D" plus the enum name.
        /// </summary>
        public static string GetGameSign(GameType gameType)
        {
            return gameType == GameType.WELBENO ? WELBENO : "3D" + gameType.ToString();
        }

        /// <summary>
        /// Compares the parsed types, so "3DPDK" and "pdk" are the same. Two unrecognised signs
        /// both parse to Unknown and therefore also compare equal.
        /// </summary>
        public static bool IsSame(string game1, string game2)
        {
            return Parse(game1) == Parse(game2);
        }

        public static GameType[] LegacyGamesWithGrade = {
            GameType.PHZ,
            GameType.HGW,
            GameType.BYZP,
            GameType.CSMJ,
            GameType.NCMJ,
            GameType.ZZMJ,
            GameType.HZZZMJ,
            GameType.PDK,
            GameType.PDK15,
            GameType.EQW,
            GameType.PRISAVIO,
            GameType.SDH,
            GameType.NCGZ,
            GameType.WELBENO,
            GameType.DDZ,
            GameType.EDH
        };
    }
}
