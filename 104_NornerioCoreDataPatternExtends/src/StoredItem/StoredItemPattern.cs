/*
 * Supplies pull patterns and conversions for stored items. EdnPullContent joins the pull entries
 * of a fixed list of item-seed types. EdnStoreTypes lists the store-type keywords allowed by a
 * pull group and caches them. ParseJson resolves the concrete seed type through IdMapperHub before
 * parsing. GameStoredItemToEdn turns a game score item into an Edn map.
 */
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.MahjongLayout;
using Nornerio.CoreData.StoredItem.Hub;
using LitJson;
using Zalnotia;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Nornerio.CoreData.Pattern.Extends.StoredItem
{
    public static class StoredItemPattern
    {
        /// <summary>
        /// 取出物品种类的具体属性的pull
        /// </summary>
        /// <returns></returns>
        public static Edn[] EdnPullContent(PullGroup pullGroup)
        {
            // Only UserSimpleItemSeed includes base-type entries; every other type adds only its
            // own declared members. Entries are joined in list order with no duplicate removal, so
            // a keyword found on several seed types appears several times.
            return EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserSimpleItemSeed>(true, pullGroup)
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.Avatar.UserAvatarItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.Avatar.UserAvatarDecorationItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserGameActionItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserHaloItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserHonorItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserGameRightItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserAudioRightItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserMahjongThemeItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.MahjongLayout.UserMahjongLayoutItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserMatch3PieceThemeItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.UserZiPaiCardThemeItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.GameAssistant.UserGameAssistantItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.StoryboardRight.UserStoryboardRightItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.Authentication.UserAuthenticationItemSeed>(false, pullGroup))
                .Concat(EdnHelper.GeneratePullVec<Nornerio.CoreData.StoredItem.Extends.PokerFaceStyle.UserPokerFaceStyleItemSeed>(false, pullGroup))
                .ToArray();
        }

        /// <summary>
        /// Holds one array per pull group and hands that same array to every caller, so callers
        /// must not modify it.
        /// </summary>
        private static Dictionary<PullGroup, Edn[]> _storeTypesCache = new Dictionary<PullGroup, Edn[]>();

        public static Edn[] EdnStoreTypes(PullGroup pullGroup = PullGroup.All)
        {
            if (!_storeTypesCache.TryGetValue(pullGroup, out var result))
            {
                // Enum values of zero or below are skipped; a value is kept only when all bits of
                // its own pull group are set in the requested group, and its bind name is turned
                // into a keyword.
                result = Enum.GetValues(typeof(Nornerio.CoreData.StoredItem.StoredItemType)).Cast<Nornerio.CoreData.StoredItem.StoredItemType>()
                    .Where(t => t > 0 && pullGroup.HasFlag(t.GetPullGroup()))
                    .Select(t => PullBuilder.BindNameToEKeyword(t.GetBindName())).ToArray();
                _storeTypesCache.Add(pullGroup, result);
            }
            return result;
        }

        /// <summary>
        ///     解析json与物品类型
        /// </summary>
        public static Nornerio.CoreData.StoredItem.UserItemSeed.IUserItemSeed ParseJson(IJsonParser parser, JsonData rawData)
        {
            // Returns null when no mapper resolves a type, and also when the parsed object is not
            // an IUserItemSeed.
            if (IdMapperHub.Instance.TryGetTypeFromInterface(rawData, typeof(Nornerio.CoreData.StoredItem.UserItemSeed.IUserItemSeed),
                out var type))
            {
                return parser.ParseWithType(rawData, type) as Nornerio.CoreData.StoredItem.UserItemSeed.IUserItemSeed;
            }

            return null;
        }

        #region StoredItemHub

        [ExcludeFromCodeCoverage]
        public static Edn StoredItemHubAllKeysToPull()
        {
            return EdnHelper.GeneratePullStr<StoredItemHub>(true);
        }

        #endregion

        #region GameStoredItem

        /// <summary>
        ///     游戏存储项数据序列化
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Edn GameStoredItemToEdn(GameStoredItem item)
        {
            // The bind name is parsed as a keyword value through ParseKw, so only its first two
            // '/' segments are used.
            var typeStr = item.gameType.GetBindName();

            // The map always holds the score and the type; the score id is added only when id is
            // non-null, and it must then be a valid GUID string, otherwise Guid.Parse throws.
            var itemList = new List<Pair>(new[]
            {
                EdnHelper.Pair(EdnHelper.ParseKw("game/score"), Edn.NewEInteger(item.score)),
                EdnHelper.KwKwPair("game/type", typeStr)
            });
            if (!Equals(item.id, null))
            {
                itemList.Add(new Pair("game/score-id".ToKw(), item.id.ToEUUID()));
            }

            return Edn.MapOf(itemList.ToArray());
        }

        #endregion

        #region StoredItemSeedHub

        /// <summary>
        /// Uses every pull group and includes the entries of base types.
        /// </summary>
        public static Edn StoredItemSeedHubAllKeysToPull()
        {
            return EdnHelper.GeneratePullStr<StoredItemSeedHub>(true);
        }

        #endregion
    }
}
