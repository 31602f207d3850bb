/*
 * Provides a GetName extension that turns a hyperlink into display text by switching on its
 * concrete type. User, seed and prop names come from the passed data center. They fall back to the
 * raw username or a fixed label when the data center or any looked-up step is null. Game names
 * come from the game config. Audio, prop-package and store links get fixed labels, and any other
 * type gives null.
 */
using Common;
using Nornerio.ClojureTool;
using Nornerio.CoreData;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners
{
    public static class ExtendHyperlink
    {
        public static string GetName(this IHyperlink hyperlink, Components.DataCenter.GlobalDataCenter database)
        {
            string gameSign;
            switch (hyperlink)
            {
                case UserHyperlink userHyperlink:
                    return database?.UserInfos[userHyperlink.username]?.UserInfo?.nickName ?? userHyperlink.username;
                case TextHyperlink textHyperlink:
                    return textHyperlink.text;
                case AudioHyperlink _:
                    return "音频";
                case GameHyperlink gameHyperlink:
                    gameSign = GameSigns.GetGameSign(gameHyperlink.gameType);
                    // If no config exists for the game sign, the game type's own string is used.
                    var gameName = GameConfig.Instance().GetConfig(gameSign)?.ShortGameName ?? gameHyperlink.gameType.ToString();
                    // The server name is appended directly after the game name, with no separator.
                    return $"{gameName}{gameHyperlink.serverName}";
                case SeedHyperlink seedHyperlink:
                    return database?.GetSeed(seedHyperlink.seedId)?.name ?? "道具商品";
                case PropHyperlink propHyperlink:
                    return database?.GetSeed(propHyperlink.propId)?.name ?? "道具";
                case PropPackageHyperlink _:
                    return "道具包";
                case StoreHyperlink _:
                    return "道具店";
                default:
                    return null;
            }
        }
    }
}
