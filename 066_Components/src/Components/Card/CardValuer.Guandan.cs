/*
 * Computes grouping and sort values for Guandan hand cards and marks the cards that can form
 * straight flushes. Caculate gives cards fresh group ids from weighted ranks. It then asks the
 * rule model which combination each group forms and splits the cards into complete straight-flush
 * groups and the rest. UpdateStraightFlushContext writes outline colours and a sort index into the
 * card contexts and recomputes faceValue through Rank. Rule queries go through the model set by
 * UpdateModel; without a model they fall back to false, null or empty results.
 */
using System.Collections.Generic;
using System.Linq;
using Cheers;
using ChinesePokerAI;
using Nornerio.ClojureTool;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using PokerGames.BT.Script;
using UnityEngine;

namespace Components.Card
{
    public class GuandanCardsValuer : CardsValuer
    {
        // Fields //
        // Game Rule Context //
        GuandanRuleContextModel _model = null;
        
        // Serialize Fields //
        [SerializeField]
        int colorRatio = 1;
        /// <summary>
        /// The default weights keep the tiers apart: the largest point term, 16 × 10 = 160, stays
        /// under the level weight of 1000, and the largest king term, 3 × 10000, stays under one
        /// straight-flush step of 100000.
        /// </summary>
        [SerializeField]
        int goldRatio = 5;
        [SerializeField]
        int pointRatio = 10;
        [SerializeField]
        int levelRatio = 1000;
        [SerializeField]
        int kingRatio = 10000;
        [SerializeField]
        int straightFlushRatio = 100000;
            
        /// <summary>
        /// cSFSingle outlines complete straight-flush groups and, when there are no such groups, a
        /// lone hit colour. cSFMulti supplies the alternating outline colours and needs at least
        /// two entries when three or more colours hit.
        /// </summary>
        [SerializeField]
        UnityEngine.Color cSFSingle;
        [SerializeField]
        UnityEngine.Color[] cSFMulti;
        
        // Consts //
        // id, point
        static readonly int[] pointRank = { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 1, 14, 15, 16};

        #region Public Method
        
        public void UpdateModel(GuandanRuleContextModel model)
        {
            _model = model;
        }
        
        #endregion
        
        // Private Methods //
        private bool NewGroupId(ICardObject card, bool splitGold, out int newGroupId)
        {
            // Only cards under autoGroup, or whose value is still None, get a fresh id; other
            // cards keep their groupId and the method returns false. Example with default weights:
            // a level card at point index 5 with no split gets 1000 + 0 + 6 × 10 = 1060.
            var value = card.ValueInCards;
            var point = (TUCardNo)card.Point;
            if (autoGroup || value.IsNone)
            {
                var groupId = LevelRank(card) + KingRank(point) + PointRank(point) + (splitGold ? GoldRank(card) : 0);
                newGroupId = groupId;
                return true;
            }
            
            newGroupId = -1;
            return false;
        }
        
        public override void Caculate(CardListObject current, CardListObject add)
        {
            // Replaceable cards get their own GoldRank term only when the hand would otherwise
            // have fewer than 15 distinct groups.
            bool splitGold = current.Select(c => NewGroupId(c, false, out var id) ? id : c.ValueInCards.groupId).Distinct().Count() < 15;
            foreach (var card in current)
            {
                var value = card.ValueInCards;
                if (NewGroupId(card, splitGold, out var groupId))
                {
                    value.groupId = groupId;
                    value.groupValue = groupId;
                }
                card.ValueInCards = value;
            }

            // 爆算分代牌再拆开来算，特判同花顺 //
            var sfPossiblePool = new List<ICardObject>();
            var sfGroupedPool = new List<ICardObject>();
            foreach (var group in current.GroupBy(c => c.ValueInCards.groupId))
            {
                // Takes the name of the first combination the model reports for the group, or null
                // when anything along the chain is missing. Every card that has a context stores
                // it as group-combi.
                var combination = _model?.CardsToComb?.Invoke(group)?.Select(c => ClojureObjectConverter.CastKeyword(c).Name)?.FirstOrDefault();
                foreach (var card in group)
                {
                    card.CardContext = card.CardContext == null ? null : ClojureObjectConverter.CastMap(card.CardContext).assoc("group-combi", combination);
                }

                if (combination == "straight-flush")
                {
                    sfGroupedPool.AddRange(group);
                }
                else
                {
                    sfPossiblePool.AddRange(group);
                }
            }

            // 清除高亮，更新层级 //
            var sfAssistant = _model?.GetStraightFlushAssistant?.Invoke() ?? GameAssistantFeatures.StraightFlushNone;
            UpdateStraightFlushContext(sfAssistant, sfPossiblePool, sfGroupedPool);
        }
        
        void UpdateStraightFlushContext(GameAssistantFeatures sfAssistant, List<ICardObject> sfPossiblePool, List<ICardObject> sfGroupedPool)
        {
            var validStraightFlush = _model?.CombiValidCards?.Invoke(sfPossiblePool.Select(c => c.CardContext), Clj.Keyword("straight-flush")) ?? new List<object>();
            // Replaceable cards are left out. Each colour's score is its count × 10 plus its
            // colour value, so 5 cards of colour 0 score 50 and beat 3 cards of colour 3, which
            // score 33.
            var hitColors = validStraightFlush
                .Where(c => !IsReplaceableCard(ExtendPokerCard.ToCardNo(c)))
                .GroupBy(c => ExtendPokerCard.ToCardNo(c).ToColor())
                .OrderByDescending(g => g.Count() * 10 + (int)g.Key) // sort order in CardObject is UP-DOWN, so biggest color(Spade) comes first. so we more color with biggest weight(spade).
                .Select(g => g.Key)
                .ToArray();

            
            UnityEngine.Color[] colors;
            // split different color a use first color as base
            if (hitColors.Length == 0)
            {
                colors = System.Array.Empty<Color>();
            }
            else if (hitColors.Length == 1)
            {
                colors = new[] { sfGroupedPool.Count > 0 ? cSFMulti[0] : cSFSingle };
            }
            else if (hitColors.Length == 2)
            {
                colors = cSFMulti;
            }
            else
            {
                var first = hitColors[0].IsRed();
                // Builds one bit per hit colour, with the first colour in the top bit. A bit is
                // set when that colour's IsRed differs from the first colour's, so the top bit is
                // always 0; black, black, red gives 001 = 1. The switches then turn this into idx:
                // with three colours, 1 and 2 give 011 and everything else gives 010; otherwise 5
                // gives 0110 and everything else gives 0101.
                var indexVals = hitColors.Aggregate(0, (acc, c) => acc << 1 | (c.IsRed() ^ first ? 1 : 0));
                var idx = hitColors.Length == 3
                    ? indexVals switch
                    {
                        //0 0 0
                        0 => 2,
                        //0 0 1
                        1 => 3,
                        //0 1 0
                        2 => 3,
                        //0 1 1
                        3 => 2,
                        //1 0 0
                        4 => 2,
                        //1 0 1
                        5 => 2,
                        //1 1 0
                        6 => 2,
                        //1 1 1
                         _ => 2,

                    } 
                    : indexVals switch
                    {
                        //0 0 0
                        0 => 5,
                        //0 0 1
                        1 => 5,
                        //0 1 0
                        2 => 5,
                        //0 1 1
                        3 => 5,
                        //1 0 0
                        4 => 5,
                        //1 0 1
                        5 => 6,
                        //1 1 0
                        6 => 5,
                        //1 1 1
                         _ => 5,
                    };

                colors = Enumerable.Range(0, hitColors.Length).Select(i =>
                {
                    // Each bit of idx, read from the top, picks cSFMulti[0] or cSFMulti[1]; idx
                    // 011 gives multi 0, multi 1, multi 1.
                    var w = (idx >> hitColors.Length - 1 - i) & 1;
                    return cSFMulti[w == 0 ? 0 : 1];
                }).ToArray();
            }

            var cardIds = validStraightFlush.Select(c => ExtendPokerCard.GetCardId(c)).ToHashSet();
            foreach (var card in sfGroupedPool)
            {
                // Complete straight-flush groups get the single outline and no sort index, so Rank
                // adds no straight-flush term for them.
                card.CardContext = ClojureObjectConverter.CastMap(card.CardContext).assoc("outline-suit", cSFSingle).without("straight-flush-sort-index");
                card.Value = card.Value;
                var value = card.ValueInCards;
                value.faceValue = Rank(card);
                card.ValueInCards = value;
            }
            
            foreach (var card in sfPossiblePool)
            {
                var ctx = card.CardContext;
                var cardId = ExtendPokerCard.GetCardId(ctx);
                if (cardIds.Contains(cardId)) // Card On Color.
                {
                    var cardNo = ExtendPokerCard.ToCardNo(ctx);
                    int rank = 0;
                    int index;
                    object color;
                   
                    // 百搭
                    if (IsReplaceableCard(card))
                    {
                        // Replaceable cards rank above every colour and use the first slot. With
                        // three hit colours a replaceable card gets 4, and a card of the second
                        // colour gets 3 - 1 = 2.
                        rank = hitColors.Length + 1;
                        index = 0;
                    }
                    else
                    {
                        var cardColor = cardNo.ToColor();
                        var indexOf = System.Array.FindIndex(hitColors, c => c == cardColor);
                        if (indexOf >= 0)
                        {
                            rank = hitColors.Length - indexOf;
                        }
                        index = indexOf;
                    }

                    // Only the first `more` colours in hitColors get an outline. The None setting
                    // gives 0, so colours stay null while the sort index is still stored.
                    var more = sfAssistant switch
                    {
                        GameAssistantFeatures.StraightFlush4 => 4,
                        GameAssistantFeatures.StraightFlush3 => 3,
                        GameAssistantFeatures.StraightFlush2 => 2,
                        GameAssistantFeatures.StraightFlush1 => 1,
                        _ => 0,
                    };

                    color = index >= more ? null : (object)(index < colors.Length ? colors[index] : cSFSingle);
                    ctx = ctx != null ? ClojureObjectConverter.CastMap(ctx).assoc("outline-suit", color).assoc("straight-flush-sort-index", rank) : null;
                }
                else
                {
                    // Cards in no valid straight flush lose both keys, which clears marks left by
                    // an earlier pass.
                    ctx = ctx != null ? ClojureObjectConverter.CastMap(ctx).without("outline-suit").without("straight-flush-sort-index") : null;
                }
                card.CardContext = ctx;
                card.Value = card.Value;
                var value = card.ValueInCards;
                // faceValue is recomputed after the context changes, because Rank reads the sort
                // index from the context.
                value.faceValue = Rank(card);
                card.ValueInCards = value;
            }
        }
        
        int Rank(ICardObject obj)
        {
            var card = obj.Value;
            var (point, color) = CardsCommon.PointAndColor((TCardNo)card);

            // Example with default weights: sort index 2, point index 5, colour value 3 and a
            // level card give 200000 + 60 + 3 + 1000 = 201063.
            return ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(obj.CardContext, "straight-flush-sort-index"), 0) * straightFlushRatio
                + PointRank(point) + ColorRank(color) + LevelRank(obj) + KingRank(point) + GoldRank(obj);
        }

        int ColorRank(TCardColor color)
        {
            return colorRatio * (int) color;
        }
        
        int LevelRank(ICardObject card)
        {
            return levelRatio* (IsLevelCard(card) ? 1 : 0);
        }
        
        int KingRank(TUCardNo point)
        {
            // Point index 14 adds 10000, 16 adds 30000, and 13 or below adds nothing.
            return kingRatio* Mathf.Max((int)point - 14 + 1, 0);
        }
      
        int PointRank(TUCardNo point)
        {
            // Table lookup: point index 1–12 maps to 2–13, 13 maps to 1, and 14–16 keep their
            // value, so index 13 ranks lowest; index 13 gives 1 × 10 = 10.
            return pointRank[(int)point] * pointRatio;
        } 
        
        int GoldRank(ICardObject card)
        {
            return goldRatio* (IsReplaceableCard(card) ? 1 : 0);
        }

        /// <summary>
        /// 判断是否层级牌
        /// </summary>
        public bool IsLevelCard(ICardObject card) => _model?.IsLevelCard?.Invoke((TCardNo)(card.Value)) ?? false;
        /// <summary>
        /// 判断是否属于百搭牌
        /// </summary>
        public bool IsReplaceableCard(ICardObject card) => _model?.IsReplaceableCard?.Invoke((TCardNo)(card.Value)) ?? false;
        bool IsReplaceableCard(TCardNo cardNo) => _model?.IsReplaceableCard?.Invoke(cardNo) ?? false;
         
        #region Methods
        [ClickMe]
        public void Test()
        {
            CardManager.Instance.GetCardArea(CardAreaType.Hand, 0).ReSort(false);
        }
        #endregion
    }
}
