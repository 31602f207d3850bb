/*
 * Builds card assistants and reads assistant features from a user's stored items.
 * BuildCardAssistant maps each valid assistant item to an assistant, drops items with no mapping,
 * passes each remaining assistant through initFunc and wraps them all in a CombineCardAssistant.
 * Each Get method picks the newest valid stored item from App.database whose feature fits a given
 * set. It then returns that item's feature or pick-card data, falling back to a default or null
 * when the user info is null or nothing matches.
 */
using Components;
using Components.DataCenter;
using Components.User;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using Nornerio.CoreData.User;
using System;
using System.Collections.Generic;
using System.Linq;
using Components.UserStoreInfo;

namespace PokerGames.Common.GameAssistant
{
    public static class GameAssistantFactory
    {
        public static ICardAssistant BuildCardAssistant(
            this UserData userData,
            GlobalDataCenter db,
            Func<ICardAssistant, ICardAssistant> initFunc)
        {
            // The query is lazy here. Because CombineCardAssistant copies it into an array, the
            // items are read and initFunc runs once, at build time. initFunc never receives a
            // null, because the null filter runs before it.
            var assistants = userData.UserInfo.GetValidGameAssistantItems(db)
               .Select(BuildByGameAssistantItem)
               .Where(NotNull)
               .Select(initFunc);
            return assistants.Combine();
        }


        private static ICardAssistant Combine(
            this IEnumerable<ICardAssistant> assistants)
        {
            return new CombineCardAssistant(assistants);
        }

        private static bool NotNull(
            object obj)
        {
            return obj != null;
        }

        private static ICardAssistant BuildByGameAssistantItem(
            this UserGameAssistantItemSeed item)
        {
            // Only InvalidCardGray maps to an assistant. Every other feature returns null and is
            // then dropped by NotNull.
            switch (item.Feature)
            {
                case GameAssistantFeatures.InvalidCardGray:
                    return new InvalidCardAssistant();
            }

            return null;
        }

        /// <summary>
        /// A single shared instance, returned to every caller.
        /// </summary>
        public static ICardAssistant ResetCardStatusAssistant { get; } = new ResetCardAssistant();

        /// <summary>
        /// Picks the newest valid item among the straight-flush features. It falls back to
        /// StraightFlushNone when there is none or userPropInfo is null.
        /// </summary>
        public static GameAssistantFeatures GetStraightFlushAssistant(
            this UserPropInfo userPropInfo)
        {
            var straightFlushAss =
                userPropInfo?.GetNewestValidStoredItem<UserGameAssistantItemSeed>(App.database, item =>
                    item?.Feature is GameAssistantFeatures.StraightFlushNone
                        or GameAssistantFeatures.StraightFlush1
                        or GameAssistantFeatures.StraightFlush2
                        or GameAssistantFeatures.StraightFlush3
                        or GameAssistantFeatures.StraightFlush4);
            return straightFlushAss?.Feature ?? GameAssistantFeatures.StraightFlushNone;
        }

        /// <summary>
        /// Returns null when there is no valid card-arranger item, or when userPropInfo is
        /// null.
        /// </summary>
        public static GameAssistantFeatures? GetCardArrangerAssistant(
            this UserPropInfo userPropInfo)
        {
            // Either ManualCardArranger or DisableCardArranger counts, and the newest valid item
            // of the two decides the result.
            return userPropInfo?.GetNewestValidStoredItem<UserGameAssistantItemSeed>(App.database,
                    s => s.Feature is GameAssistantFeatures.ManualCardArranger or GameAssistantFeatures.DisableCardArranger)
               ?.Feature;
        }

        public static PickCardAssistant GetPickCardAssistant(
            this UserPropInfo userPropInfo)
        {
            var newestStoredItem = userPropInfo?.GetNewestValidStoredItem<UserGameAssistantItemSeed>(App.database,
                s => s.Feature == GameAssistantFeatures.PickCard);
            // Null when userPropInfo is null or no valid PickCard item exists; otherwise the
            // item's PickCard data.
            return newestStoredItem?.PickCard;
        }
    }
}
