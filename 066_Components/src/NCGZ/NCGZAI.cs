/*
 * Decides whether a set of cards is a bomb or a dun, using the thresholds held in DunBoombSetting,
 * and builds Advisor closures that suggest cards to raise or lower as cards are picked. A dun here
 * is either a same-point set of at least kNormalDunCount cards or an all-joker set. NCGZAI fixes
 * one shared setting and wraps the DunBoombSetting checks with it. Recognize uses those checks to
 * name a played shape. The advisors nest: the negative advisor falls back to the timid one, and
 * the timid one falls back to the basic one. Each closure captures the hand and the valid bundles
 * once and is then called per pick.
 */
using System;
using System.Collections.Generic;
using ChinesePokerAI;
using Cheers;
using GameBase;
using SDH;
using UnityEngine.Serialization;

namespace NCGZ
{
    [System.Serializable]
    public class DunBoombSetting
    {
        /// <summary>
        /// Lowest card count for a normal bomb. In GetAdvisorOfCancel it is also the group size
        /// needed before picked cards of that group are returned.
        /// </summary>
        [UnityEngine.SerializeField] public int kBoombCount;
        /// <summary>
        /// Same-point sets with at least this many cards are duns. It is also the exclusive upper
        /// bound for a normal bomb, so with 4 and 7 a bomb holds 4 to 6 cards.
        /// </summary>
        [UnityEngine.SerializeField] public int kNormalDunCount;
        /// <summary>
        /// An all-joker set is a dun when either of the two joker counts reported by CountJoker
        /// reaches this value.
        /// </summary>
        [UnityEngine.SerializeField] public int kSingleJokerDunCount;
        /// <summary>
        /// An all-joker set is a dun when the two joker counts together reach this value, whatever
        /// their split.
        /// </summary>
        [UnityEngine.SerializeField] public int kSumJokerDunCount;

        public DunBoombSetting(int _kBoombCount, int _kNormalDunCount, int _kSingleJokerDunCount, int _kSumJokerDunCount)
        {
            kBoombCount = _kBoombCount;
            kNormalDunCount = _kNormalDunCount;
            kSingleJokerDunCount = _kSingleJokerDunCount;
            kSumJokerDunCount = _kSumJokerDunCount;
        }

        public DunBoombSetting(DunBoombSetting set) 
            : this(set.kBoombCount, set.kNormalDunCount, set.kSingleJokerDunCount, set.kSumJokerDunCount)
        {
        }
        
        /// <summary>
        /// Returns false as soon as any non-joker card is present. With the shared setting (4 and
        /// 5), four jokers of one kind pass the single-kind test and five mixed jokers pass the
        /// total test. Three of one kind plus one of the other fail both, since 4 &lt; 5 and
        /// neither count reaches 4. An empty array passes the all-joker check but fails both counts
        /// unless a threshold is zero.
        /// </summary>
        public static bool IsJokerDun(TCardNo[] cards, DunBoombSetting set)
        {
            int cntKing, cntNoKing;
            CardsAI.CountJoker(cards, out cntKing, out cntNoKing);

            if (cntKing + cntNoKing != cards.Length)
            {
                return false;
            }
            // kind of bomb
            if (cntKing + cntNoKing >= set.kSumJokerDunCount)
            {
                return true;
            }
            // single joker bomb
            if (cntKing >= set.kSingleJokerDunCount || cntNoKing >= set.kSingleJokerDunCount)
            {
                return true;
            }
            return false;
        }

        public static bool IsNomalDun(TCardNo[] cards, DunBoombSetting set)
        {
            // Length is checked first, so IsSamePoint only runs on sets that are long enough.
            return cards.Length >= set.kNormalDunCount && CardsAI.IsSamePoint(cards);
        }

        public static bool IsDun(TCardNo[] cards, DunBoombSetting set)
        {
            return IsNomalDun(cards, set) || IsJokerDun(cards, set);
        }

        /// <summary>
        /// A normal bomb has from kBoombCount to kNormalDunCount - 1 cards that share a point or
        /// are all jokers, and it must not be a joker dun. With 4/7/4/5, four same-point cards are
        /// a bomb. Four jokers of one kind are a joker dun instead. Three of one kind plus one of
        /// the other stay a bomb.
        /// </summary>
        public static bool IsNomalBoomb(TCardNo[] cards, DunBoombSetting set)
        {
            var cnt = cards.Length;
            if (cnt >= set.kBoombCount && cnt < set.kNormalDunCount)
            {
                if (CardsAI.IsSamePoint(cards) || CardsAI.CountJoker(cards) == cards.Length)
                {
                    // Without this check, an all-joker set of 4 to 6 cards that already qualifies
                    // as a joker dun would also be reported as a bomb.
                    return !IsJokerDun(cards, set);
                }
            }
            return false;
        }
    }
    
    public class NCGZAI : CardsAI
    {
        /// <summary>
        /// Shared thresholds: bomb 4 cards, same-point dun 7, single-kind joker dun 4, mixed joker
        /// dun 5. The static wrappers, the cancel advisor and the joker grouping all read this
        /// instance.
        /// </summary>
        public static readonly DunBoombSetting dunBoombSetting = new DunBoombSetting(
            4, 7, 4,5);

        private static bool HasJokerBoombOrDun(TCardNo[] cards)
        {
            // With the shared setting this is min(4, 4) = 4, so a hand holding four or more jokers
            // changes how GetCardNoToGroupId groups cards.
            return CountJoker(cards) >= Math.Min(dunBoombSetting.kBoombCount, dunBoombSetting.kSingleJokerDunCount);
        }
        
        /// <summary>
        /// Returns the function the advisors use to decide which cards belong together; normally a
        /// card's group is its point from no2uno.
        /// </summary>
        private static Converter<TCardNo, int> GetCardNoToGroupId(TCardNo[] cards)
        {
            if (HasJokerBoombOrDun(cards))
            {
                // Only when the hand holds enough jokers is ucR remapped to the fixed id 14, so
                // those cards group under 14 instead of under their own point value.
                return (TCardNo c) =>
                {
                    var p = CardsCommon.no2uno(c);
                    if (p == TUCardNo.ucR)
                        return 14;
                    else
                        return (int)ChinesePokerAI.CardsCommon.no2uno(c);
                };
            }

            return (TCardNo c) => (int) CardsCommon.no2uno(c);
        }
        
        /// <summary>
        /// Keeps the cards of dataA whose point appears in dataB, using each entry of dataB at most
        /// once, and returns them in dataA's order. Example: dataA has two cards of point 3 and one
        /// of point 5, and dataB is points [3, 5, 5]. The first 3-card is kept, the second is
        /// dropped because the single 3 is used up, and the 5-card is kept.
        /// </summary>
        protected static TCardNo[] UnsetIntersect(TCardNo[] dataA, TUCardNo[] dataB)
        {
            var setA = new List<TCardNo>(dataA);
            var setB = new List<TUCardNo>(dataB);
            foreach (var c in dataA)
            {
                var k = CardsCommon.no2uno(c);
                if (setB.Contains(k))
                {
                    // Removing the matched point is what limits each dataB entry to one card of
                    // dataA.
                    setB.Remove(k);
                }
                else
                {
                    // List.Remove drops the first equal element; equal TCardNo values are
                    // interchangeable, so the survivors still follow dataA's order.
                    setA.Remove(c);
                }
            }

            return setA.ToArray();
        }

        /// <summary>
        /// Suggests cards for a hand against the list of valid bundles. With nothing picked, it
        /// suggests the whole hand when a bundle is as long as the hand. Otherwise it suggests the
        /// hand cards fitting the only bundle when exactly one exists, and null when neither holds.
        /// Once cards are picked, it uses the longest bundle containing the moved card's point, or
        /// the basic advisor when there is none.
        /// </summary>
        public static Advisor GetTimidAdvisor(TCardNo[] hand, SDH.CardPointBundle[] valid)
        {
            Advisor fbasic = GetBasicAdvisor(hand);
            var fvalid = Array.FindAll(valid, v => v.cards.Length == hand.Length);
            // allOut is true when some valid bundle has as many cards as the hand, and then the
            // whole hand is suggested.
            bool allOut = fvalid.Length != 0;
            return (TCardNo[] pickedCards, TCardNo movedCard) =>
            {
                TCardNo[] newCards = null;
                if (IsEmpty(pickedCards))
                {
                    if (allOut)
                    {
                        newCards = hand;
                    }
                    else if (valid.Length == 1)
                    {
                        newCards = UnsetIntersect(hand, valid[0].cards);
                    }

                    if (newCards != null)
                    {
                        newCards = UnsetExcept(newCards, pickedCards);
                    }

                    return new AdvisorResult(newCards);
                }

                if (!IsEmpty(valid))
                {
                    TUCardNo[] choice = null;
                    TUCardNo point = CardsCommon.no2uno(movedCard);
                    // Collects the valid bundles that contain the moved card's point.
                    var matched = Array.FindAll(valid,
                        v => Array.FindIndex(v.cards, p => p == point) >= 0);
                    if (matched.Length != 0)
                    {
                        choice = matched[0].cards;
                        // Keeps the longest matching bundle; on equal lengths the earliest stays,
                        // so the order of valid decides ties.
                        for (int i = 1; i < matched.Length; ++i)
                        {
                            if (matched[i].cards.Length > choice.Length)
                            {
                                choice = matched[i].cards;
                            }
                        }
                    }

                    if (choice != null)
                    {
                        // oldCards are the picked cards that fit the chosen bundle, one per point.
                        // pickingPoints is UnsetExcept of the bundle's points with the points
                        // those cards cover.
                        var oldCards = UnsetIntersect(pickedCards, choice);
                        var movedPoints = Array.ConvertAll(oldCards, CardsCommon.no2uno);
                        var pickingPoints = UnsetExcept(choice, movedPoints);
                        // The first array is the hand after UnsetExcept with the picked cards,
                        // limited to one card per point in pickingPoints. The second array is
                        // UnsetExcept of the picked cards with oldCards.
                        return new AdvisorResult(
                            UnsetIntersect(UnsetExcept(hand, pickedCards), pickingPoints),
                            UnsetExcept(pickedCards, oldCards));
                    }
                }

                // Reached when valid is empty or no bundle holds the moved card's point.
                return fbasic(pickedCards, movedCard);
            };
        }
        
        /// <summary>
        /// Builds on the timid advisor but suggests the smallest valid bundle up front. valid must
        /// hold at least one bundle, since valid[0] is read.
        /// </summary>
        public static Advisor GetNegativeAdvisor(TCardNo[] hand, SDH.CardPointBundle[] valid)
        {
            Advisor fbasic = GetTimidAdvisor(hand, valid);
            // Sorts the caller's array in place, by length and then by first point as int. The
            // timid advisor captured the same array, so its tie order follows this sort. Example:
            // a pair of 5s sorts before three 3s (2 - 3 = -1), and a pair of 3s sorts before a
            // pair of 4s.
            Array.Sort(valid, (a, b) =>
            {
                int r = a.cards.Length - b.cards.Length;
                if (r == 0 && a.cards.Length != 0)
                {
                    r = (int) a.cards[0] - (int) b.cards[0];
                }

                return r;
            });
            TUCardNo[] minPick = valid[0].cards;
            // autoTips are the hand cards covering the points of the smallest bundle, one card per
            // point.
            var autoTips = UnsetIntersect(hand, minPick);
            return (TCardNo[] upCards, TCardNo movedCard) =>
            {
                if (IsEmpty(upCards))
                {
                    return new AdvisorResult(autoTips);
                }

                // When movedCard is crBack, raised cards that exactly equal a valid bundle get no
                // suggestion; otherwise autoTips is returned together with the raised cards.
                if (movedCard == TCardNo.crBack)
                {
                    var picked = new SDH.CardPointBundle(upCards);
                    if (Array.FindIndex(valid, v => v == picked) >= 0)
                    {
                        return AdvisorResult.Empty;
                    }

                    return new AdvisorResult(autoTips, upCards);
                }

                return fbasic(upCards, movedCard);
            };
        }

        /// <summary>
        /// For the moved card, suggests the rest of its group from the hand and returns the picked
        /// cards of other groups as the second array.
        /// </summary>
        public static Advisor GetBasicAdvisor(TCardNo[] hand)
        {
            var fGroupId = GetCardNoToGroupId(hand);
            return (TCardNo[] cards, TCardNo movedCard) =>
            {
                // An empty pick or a crBack move yields AdvisorResult.Empty.
                if (IsEmpty(cards) || movedCard == TCardNo.crBack)
                {
                    return AdvisorResult.Empty;
                }

                var gid = fGroupId(movedCard);
                return new AdvisorResult(
                    UnsetExcept(Array.FindAll(hand, c => fGroupId(c) == gid), cards),
                    Array.FindAll(cards, c => fGroupId(c) != gid)
                );
            };
        }

        /// <summary>
        /// Looks up the given card's group in the hand. With three cards of a point in hand it
        /// returns Empty. With four, it returns the picked cards of that point as the second array,
        /// with a null first array.
        /// </summary>
        public static Advisor GetAdvisorOfCancel(TCardNo[] hand)
        {
            var fGroupId = GetCardNoToGroupId(hand);
            return (TCardNo[] cards, TCardNo card) =>
            {
                var gid = fGroupId(card);
                var set = Array.FindAll(hand, c => fGroupId(c) == gid);
                if (set.Length < dunBoombSetting.kBoombCount)
                {
                    return AdvisorResult.Empty;
                }
                
                return new AdvisorResult(null, Array.FindAll(cards, c => fGroupId(c) == gid));
            };
        }
        
        /// <summary>
        /// Returns a predicate that is true when the cards, turned into a CardPointBundle, equal
        /// any valid bundle under the bundle == operator.
        /// </summary>
        public static System.Func<TCardNo[], bool> GetValidator(SDH.CardPointBundle[] valid)
        {
            return (TCardNo[] cards) =>
            {
                CardPointBundle cb = new CardPointBundle(cards);
                return Array.FindIndex(valid, b => b == cb) >= 0;
            };
        }

        public static bool IsJokerDun(TCardNo[] cards)
        {
            return DunBoombSetting.IsJokerDun(cards, dunBoombSetting);
        }

        public static bool IsNomalDun(TCardNo[] cards)
        {
            return DunBoombSetting.IsNomalDun(cards, dunBoombSetting);
        }

        public static bool IsDun(TCardNo[] cards)
        {
            return DunBoombSetting.IsDun(cards, dunBoombSetting);
        }

        public static bool IsNomalBoomb(TCardNo[] cards)
        {
            return DunBoombSetting.IsNomalBoomb(cards, dunBoombSetting);
        }

        public static bool IsBoomb(TCardNo[] cards)
        {
            return IsDun(cards) || IsNomalBoomb(cards);
        }

        /// <summary>
        /// Tests run in the order single, pair, triple, dun, bomb, and the first match wins; a set
        /// that fits none gives CardsAlias.Null. Dun is tested before bomb, though IsNomalBoomb
        /// already excludes joker duns.
        /// </summary>
        public static CardsAlias Recognize(TCardNo[] cards)
        {
            if (IsSingle(cards))
            {
                return CardsAlias.Single;
            }
            if (IsPair(cards))
            {
                return CardsAlias.Pair;
            }
            if (IsSamePoint(cards, 3))
            {
                return CardsAlias.Triple;
            }

            if (IsDun(cards))
            {
                return CardsAlias.Dun;
            }

            if (IsNomalBoomb(cards))
            {
                return CardsAlias.Boomb;
            }

            return CardsAlias.Null;
        }
    }
}
