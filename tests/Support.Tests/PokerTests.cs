/*
 * Checks the card-game support code through its public entry points. Message lines are split into
 * fields and parsed into prompt and result objects. Those objects feed the validators, tap
 * advisors, point-card finders and reply builders whose outputs are asserted. For the UI checks,
 * cards are GameObjects carrying a CardObject and a mesh helper whose members do nothing, so
 * assistants and hand valuers run without any art. The class sits in the "Unity engine" xUnit
 * collection, so it never runs in parallel with the other classes in that collection that create
 * GameObjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using Components.Card;
using GameBase;
using Nornerio.ClojureTool;
using PDK;
using PokerGames.BT.Script;
using PokerGames.Common.GameAssistant;
using UnityEngine;
using WELBENO.AI;
using WCardsMatch = WELBENO.AI.CardsMatch;
using WELBENO.Comm;
using Xunit;
using static ChinesePokerAI.TCardNo;

namespace Support.Tests
{
    [Collection("Unity engine")]
    public class PokerTests
    {
        /// <summary>
        /// Gives each card GameObject an ICardMeshHelper whose members do nothing, except that
        /// bounds and size are unit-sized, so no layer or render state is touched while cards are
        /// built and sorted.
        /// </summary>
        class FlatMesh : MonoBehaviour, ICardMeshHelper
        {
            public void SetLayer(int layer) { }
            public Bounds GetMeshBounds() => new Bounds(Vector3.zero, Vector3.one);
            public Vector3 GetCardSize() => Vector3.one;
            public void Render(IRenderCard target) { }
        }

        /// <summary>
        /// Creates a fresh GameObject named after the card, adds the mesh helper first and then the
        /// CardObject, and stores the TCardNo as an int in Value, which the sort assertions later
        /// cast back to TCardNo.
        /// </summary>
        internal static CardObject Card(TCardNo no)
        {
            var go = new GameObject(no.ToString());
            go.AddComponent<FlatMesh>();
            var card = go.AddComponent<CardObject>();
            card.Value = (int) no;
            return card;
        }

        /// <summary>
        /// String.Split keeps empty fields, so a line ending in a comma gives a trailing empty
        /// string; the score-card case that reads as null uses exactly such a line.
        /// </summary>
        static List<string> Msg(string line) => line.Split(',').ToList();

        /// <summary>
        /// Adds needAdd, drops every card equal to one in needRemove (a null array counts as empty)
        /// and sorts by enum value; because Except returns distinct elements, equal cards in the
        /// selection collapse to one.
        /// </summary>
        static TCardNo[] Apply(TCardNo[] picked, AdvisorResult r) =>
            picked.Concat(r.needAdd ?? new TCardNo[0]).Except(r.needRemove ?? new TCardNo[0]).OrderBy(c => c).ToArray();

        // WELBENO: the play prompt is read into allowed plays that drive the confirm button and the tap advisor.
        [Fact]
        public void WelbenoPlayPromptGivesTheValidatorAdvisorAndReply()
        {
            // The assertions below pin what Parse yields for this prompt: four allowed plays, each
            // pairing a kind with a count (ucAnySame with 2, uc9 with 3, ucAnyMore with 4, ucYYYZ
            // with 4).
            var prompt = CommHelper.Parse<Resp.DaPaiSelect>(Msg("<sg_Da_Pai_Select>,r1,0,2,k7,0,R02|R039|B04||Y"), 0);
            Assert.False(prompt.IsSelf);
            Assert.Equal(new[] { TSITUANUCardNo.ucAnySame, TSITUANUCardNo.uc9, TSITUANUCardNo.ucAnyMore, TSITUANUCardNo.ucYYYZ },
                prompt.ValidCards.Select(v => v.Card));
            Assert.Equal(new[] { 2, 3, 4, 4 }, prompt.ValidCards.Select(v => v.Count));

            // The predicate tests a proposed play against those entries: two equal 8s pass the
            // count-2 entry, three 9s pass but three 8s do not, five equal 7s pass, and the joker
            // play passes with three black and one red but fails with two of each.
            var valid = WCardsMatch.GetValidator(prompt.ValidCards);
            Assert.True(valid(new[] { crClub_8, crHeart_8 }));
            Assert.False(valid(new[] { crClub_8, crHeart_9 }));
            Assert.True(valid(new[] { crClub_9, crHeart_9, crSpade_9 }));
            Assert.False(valid(new[] { crClub_8, crHeart_8, crSpade_8 }));
            Assert.True(valid(new[] { crClub_7, crHeart_7, crSpade_7, crDiamond_7, crClub_7 }));
            Assert.False(valid(new[] { crClub_7, crHeart_7, crSpade_7, crDiamond_7, crClub_8 }));
            Assert.True(valid(new[] { crBlackJoker, crRedJoker, crBlackJoker, crBlackJoker }));
            Assert.False(valid(new[] { crBlackJoker, crRedJoker, crRedJoker, crBlackJoker }));

            // Tapping crHeart_8 on an empty selection makes needAdd both 8s in the hand,
            // completing the pair; tapping crRedJoker adds only that card.
            var hand = new[] { crClub_8, crHeart_8, crSpade_9, crBlackJoker, crRedJoker };
            var advisor = WCardsMatch.GetAdvisor(hand, prompt.ValidCards, prompt.isRoundLeader);
            Assert.Equal(new[] { crClub_8, crHeart_8 }, advisor(new TCardNo[0], crHeart_8).needAdd);
            Assert.Equal(new[] { crRedJoker }, advisor(new TCardNo[0], crRedJoker).needAdd);
            var jokers = new[] { crBlackJoker, crBlackJoker, crRedJoker, crRedJoker, crClub_3 };
            // With two of each joker in the hand, one tap adds four cards, the count of the joker
            // entry.
            Assert.Equal(4, WCardsMatch.GetAdvisor(jokers, prompt.ValidCards, false)(new TCardNo[0], crRedJoker).needAdd.Length);
            // With no allowed plays and crBack as the tapped card, the card already selected is
            // returned in needRemove.
            Assert.Equal(new[] { crClub_8 }, WCardsMatch.GetAdvisor(hand, null, false)(new[] { crClub_8 }, crBack).needRemove);

            // The reply keeps the prompt's room, seat fields and key in the order they arrived and
            // joins the chosen cards with semicolons; here crClub_8 is written as 8 and crHeart_8
            // as 34.
            var reply = new Req.DaPai("r1", prompt.controlSeatIndex, prompt.seatIndex, prompt.key, new[] { crClub_8, crHeart_8 }).Assemble(0);
            Assert.Equal(new[] { "<cg_Da_Pai>", "r1", "0", "2", "k7", "8;34" }, reply);
        }

        // WELBENO: a seat's play names its pattern; the 5/T/K point cards in it are flashed.
        [Fact]
        public void WelbenoPlayedCardsKeepTheirPatternAndPointCardsAreFound()
        {
            // Cards arrive as semicolon-joined numbers and the last field picks the pattern: 2
            // reads as uc5, 12 as ucY, 13 as ucYYYZ, and 14 makes Parse throw.
            var pair = CommHelper.Parse<Resp.DaPai>(Msg("<sg_Da_Pai>,r1,3,18;31,2"), 0);
            Assert.Equal(new[] { crDiamond_5, crHeart_5 }, pair.cards);
            Assert.Equal(TSITUANUCardNo.uc5, pair.uCardType);
            Assert.Equal(TSITUANUCardNo.ucY, CommHelper.Parse<Resp.DaPai>(Msg("<sg_Da_Pai>,r1,3,53;53,12"), 0).uCardType);
            Assert.Equal(TSITUANUCardNo.ucYYYZ, CommHelper.Parse<Resp.DaPai>(Msg("<sg_Da_Pai>,r1,3,53;53;53;54,13"), 0).uCardType);
            Assert.ThrowsAny<Exception>(() => CommHelper.Parse<Resp.DaPai>(Msg("<sg_Da_Pai>,r1,3,53,14"), 0));

            // Input order is kept, and only the 5, T and K survive; the 4, Q and red joker are
            // dropped.
            Assert.Equal(new[] { crDiamond_5, crSpade_T, crClub_K },
                WCardsMatch.GetPointCards(new[] { crDiamond_5, crHeart_4, crSpade_T, crClub_K, crHeart_Q, crRedJoker }));

            // An empty score field parses to a null scoreCards array, not an empty one.
            var trick = CommHelper.Parse<Resp.DaPaiResult>(Msg("<sg_Da_Pai_Result>,r1,1,1,5;10"), 0);
            Assert.Equal(1, trick.winnerSeatIndex);
            Assert.Equal(new[] { crClub_5, crClub_T }, trick.scoreCards);
            Assert.Null(CommHelper.Parse<Resp.DaPaiResult>(Msg("<sg_Da_Pai_Result>,r1,1,0,"), 0).scoreCards);
        }

        // WELBENO: settlement messages pair seats with their money and scores.
        [Fact]
        public void WelbenoSettlementPairsSeatsWithMoney()
        {
            // The last field alternates seat and money change; the empty entry after the final
            // semicolon is dropped, leaving the two pairs (0, 50) and (2, -50).
            var xiaYu = CommHelper.Parse<Resp.XiaYu>(Msg("<sg_Xia_Yu>,r1,0;50;2;-50;"), 0);
            Assert.Equal(new[] { 0, 2 }, xiaYu.seatIndex);
            Assert.Equal(new[] { 50, -50 }, xiaYu.moneyChange);

            // Money is read as long, so 9000000000, above the int range, comes back whole, and a
            // seat missing from the message reads as 0.
            var final = CommHelper.Parse<Resp.FinalMoney>(Msg("<sg_Final_Money>,r1,3;9000000000;1;-7"), 0);
            Assert.Equal(9000000000L, final.GetMoneyBySeatIndex(3));
            Assert.Equal(-7L, final.GetMoneyBySeatIndex(1));
            Assert.Equal(0L, final.GetMoneyBySeatIndex(2));

            // The two flag fields come out as isShuangGuan true and isBalance false, and the empty
            // score entry is skipped, leaving three scores.
            var win = CommHelper.Parse<Resp.WinFan>(Msg("<sg_Win_Fan>,r1,2,1,0,40;-20;;-20"), 0);
            Assert.True(win.winnerSeatIndex == 2 && win.isShuangGuan && !win.isBalance);
            Assert.Equal(new[] { 40, -20, -20 }, win.scores);
        }

        // PDK: the play request's combinations string drives the validator, the advisor and the grey-out of unplayable cards.
        [Fact]
        public void PdkPlayRequestDrivesValidatorAdvisorAndInvalidCards()
        {
            // The last field lists the allowed combinations split by '|'; strToUCardSetArray
            // appends one kind list per combination to the list it is given.
            var request = RoomProtocolParse.parseRequestPlayCardsMsg(Msg("<sg_Da_Pai_Select>,r1,0,0,0,33B|S6T"));
            var valid = new List<List<TPDKUCardNo>>();
            GameImport.strToUCardSetArray(request.combinationsStr, valid);
            Assert.Equal(new[] { TPDKUCardNo.uc3, TPDKUCardNo.uc3, TPDKUCardNo.ucSingle }, valid[0]);
            Assert.Equal(new[] { TPDKUCardNo.uc6, TPDKUCardNo.uc7, TPDKUCardNo.uc8, TPDKUCardNo.uc9, TPDKUCardNo.ucT }, valid[1]);

            var hand = new[] { crClub_3, crDiamond_3, crHeart_6, crSpade_7, crClub_8, crHeart_9, crSpade_T, crHeart_K };
            // A pair of 3s plus the K matches the first combination, but the bare pair does not;
            // the straight 6 to T matches, but swapping T for K does not; with true as the first
            // argument even the matching play is rejected.
            var validator = AIDelegate.GetValidator(false, valid);
            Assert.True(validator(new[] { crClub_3, crDiamond_3, crHeart_K }));
            Assert.False(validator(new[] { crClub_3, crDiamond_3 }));
            Assert.True(validator(new[] { crHeart_6, crSpade_7, crClub_8, crHeart_9, crSpade_T }));
            Assert.False(validator(new[] { crHeart_6, crSpade_7, crClub_8, crHeart_9, crHeart_K }));
            Assert.False(AIDelegate.GetValidator(true, valid)(new[] { crClub_3, crDiamond_3, crHeart_K }));
            // Room, seat, then the cards joined by semicolons, with crClub_3 written as 3 and
            // crDiamond_3 as 16.
            Assert.Equal(new[] { "<cg_Da_Pai>", "r1", "0", "3;16" }, PDKRoomClntMsgFormat.formatRequestToPlayCards("r1", 0, new[] { crClub_3, crDiamond_3 }));

            // With no must-hit cards, a complete allowed selection and no tapped card give a null
            // needAdd.
            Assert.Null(AIDelegate.GetAdvisor(hand, valid, null)(new[] { crClub_3, crDiamond_3, crHeart_K }, crBack).needAdd);

            // With nothing moved, the must-hit cards become the selection, keeping those already raised.
            var mustHit = AIDelegate.GetAdvisor(hand, valid, GameImport.stringToCardNoArray("3;16"));
            // Worked: the selection is the diamond 3 and the heart 9, and the must-hit cards are 3
            // and 16; the advisor adds the club 3 and removes the heart 9, and Apply sorts the
            // result to the two 3s.
            Assert.Equal(new[] { crClub_3, crDiamond_3 }, Apply(new[] { crDiamond_3, crHeart_9 }, mustHit(new[] { crDiamond_3, crHeart_9 }, crBack)));
            // With only the "33B" combination, an empty selection and no tap, the advisor proposes
            // the pair of 3s without filling the single.
            var single = new List<List<TPDKUCardNo>> { GameImport.strToUCardNoArray("33B") };
            Assert.Equal(new[] { crClub_3, crDiamond_3 }, Apply(new TCardNo[0], AIDelegate.GetAdvisor(hand, single, null)(new TCardNo[0], crBack)));

            var strict = new List<List<TPDKUCardNo>>();
            GameImport.strToUCardSetArray("33|S6T", strict);
            // Tapping the heart 6 pulls in the whole 6 to T straight; Apply sorts by enum value,
            // which puts clubs before hearts before spades, hence the order asserted.
            var advisor = AIDelegate.GetAdvisor(hand, strict, GameImport.stringToCardNoArray(request.mustHitCardsStr));
            Assert.Equal(new[] { crClub_8, crHeart_6, crHeart_9, crSpade_7, crSpade_T }, Apply(new[] { crHeart_6 }, advisor(new[] { crHeart_6 }, crHeart_6)));
            // No combination in this set can use the K, so it alone is unplayable; with true as
            // the first argument every card in the hand is returned.
            var invalid = AIDelegate.GetInValidCardNos(false, strict, hand);
            Assert.Equal(new[] { crHeart_K }, invalid);
            Assert.Equal(hand, AIDelegate.GetInValidCardNos(true, strict, hand));

            // The club 3 and the heart K are raised before the assistant runs; the K listed as
            // invalid ends up lowered, not interactable and lowlit, while the 3 stays raised,
            // interactable and in default colour.
            var cards = hand.Select(Card).ToList();
            cards[0].isSelected = cards[7].isSelected = true;
            new CombineCardAssistant(new ICardAssistant[] { new InvalidCardAssistant { InvalidCards = invalid } }).Handle(cards);
            Assert.True(!cards[7].IsInteractable && !cards[7].isSelected && cards[7].ColorMode == CardColor.Lowlight);
            Assert.True(cards[0].IsInteractable && cards[0].isSelected && cards[0].ColorMode == CardColor.Default);
        }

        // PDK: a seat's play or pass is read with its combination.
        [Fact]
        public void PdkPlayedCardsReadPlaysAndPasses()
        {
            // The pair comes back as cbPair and the bomb as cbBomb with isBombSucc and bombTarget
            // 0; an unlisted combination code such as 99 gives cbUnknown instead of an exception.
            var pair = RoomProtocolParse.parsePlayedCardsMsg(Msg("<sg_Da_Pai>,r1,2,3;16,1,0,-1"));
            Assert.Equal(new[] { crClub_3, crDiamond_3 }, pair.cards);
            Assert.Equal(TCardCombination.cbPair, pair.comb);
            var bomb = RoomProtocolParse.parsePlayedCardsMsg(Msg("<sg_Da_Pai>,r1,1,5;18;31;44,3,1,0"));
            Assert.Equal(TCardCombination.cbBomb, bomb.comb);
            Assert.True(bomb.isBombSucc && bomb.bombTarget == 0);
            Assert.Equal(TCardCombination.cbUnknown, RoomProtocolParse.parsePlayedCardsMsg(Msg("<sg_Da_Pai>,r1,1,5,99,0,-1")).comb);

            // A pass carries only the seat and reads as no cards, cbUnknown and bombTarget -1.
            var pass = RoomProtocolParse.parsePlayedCardsMsg(Msg("<sg_Null_Pai>,r1,0"));
            Assert.True(pass.cards.Length == 0 && pass.comb == TCardCombination.cbUnknown && pass.bombTarget == -1);
        }

        // PDK: the settlement messages give each seat its signed card count, fan and money.
        [Fact]
        public void PdkSettlementChargesLosersToTheWinner()
        {
            // The messages below carry three seats, so the shared singleton's minPlayerCount is
            // set to 3; finally puts the old value back even when an assertion fails.
            var infos = TOnlineGameInfos.instance();
            var players = infos.minPlayerCount;
            infos.minPlayerCount = 3;
            try
            {
                // Losing seats come back negated (3 becomes -3, and the sum 6 becomes -6) while
                // the winner stays at 0, and seat 2's record sets isBaoPai.
                var done = RoomProtocolParse.parseGameCompletionInfos(Msg("<sg_Win_Fan>,r1,1,0;3;1;0;6,1;0;1;0;0,2;5;2;1;10"));
                Assert.Equal(1, done.winnerIdx);
                Assert.Equal(new[] { -3, 0, -5 }, done.winFanInfos.Select(f => f.cardCount));
                Assert.Equal(new[] { -6, 0, -10 }, done.winFanInfos.Select(f => f.sumCardCount));
                Assert.True(done.winFanInfos[2].isBaoPai);

                var fan = RoomProtocolParse.parseUpdateFan(new List<string> { "<sg_Update_Fan>", "r1", "2",
                    "0,1,0,3,1,0,3;0,2,0,2,1,0,2", "0,1,1,0,1,0,0;0,2,1,4,1,0,4", "0,1,2,5,1,0,5;0,2,2,0,1,0,0" });
                // In each round the winner's fan is the losers' total and the losers' are negated,
                // so every column sums to zero: 8 = 3 + 5 in the first round and 6 = 2 + 4 in the
                // second.
                Assert.Equal(new[] { -3, 8, -5 }, fan.fans.Select(f => f[0].gameFan));
                Assert.Equal(new[] { -2, -4, 6 }, fan.fans.Select(f => f[1].gameFan));
                Assert.True(fan.fans[1][0].isWin && fan.fans[2][1].isWin && !fan.fans[0][0].isWin);

                // Money is listed per seat; winnerIndex comes out 1, the seat holding +40, and a
                // line without the tax field reads a tax of 0.
                var xiaYu = RoomProtocolParse.parseXiaYuMsg(Msg("<sg_Xia_Yu>,r1,-20,40,-20,3"));
                Assert.Equal(1, xiaYu.winnerIndex);
                Assert.Equal(new[] { -20, 40, -20 }, xiaYu.moneyInfos.Select(m => m.money));
                Assert.Equal(3, xiaYu.tax);
                Assert.Equal(0, RoomProtocolParse.parseXiaYuMsg(Msg("<sg_Xia_Yu>,r1,-20,40,-20")).tax);
            }
            finally
            {
                infos.minPlayerCount = players;
            }
        }

        // Big Two / Guandan: a Clojure card entity maps onto the shared card number.
        [Fact]
        public void ClojureCardsMapToCardNumbers()
        {
            // Each key string gives a one-letter suit and the rest as the number, both as keywords
            // in a Clojure map with an id; jokers use suit j, and the unknown suit x maps to
            // crBack.
            object Entity(string suit, string num) => Clj.Map(Clj.Keyword("suit"), Clj.Keyword(suit), Clj.Keyword("num"), Clj.Keyword(num), Clj.Keyword("id"), 7);
            Assert.Equal(new[] { crSpade_A, crDiamond_T, crClub_2, crHeart_Q, crBlackJoker, crRedJoker, crBack },
                new[] { "sa", "dt", "c2", "hq", "jb", "jr", "x5" }.Select(k => Entity(k[..1], k[1..]).ToCardNo()));
            Assert.Equal(TUCardNo.ucR, Clj.Keyword("r").ToUCardNo());
            Assert.Equal(CardSuit.Joker, TCardColor.ccRedJoker.ColorToSuit());
        }

        // Guandan: the hand valuer ranks jokers, then level cards (the wild one first), then A down to 2.
        [Fact]
        public void GuandanHandSortsJokersLevelCardsThenPoints()
        {
            // The rule model marks every 5 as a level card and only the heart 5 as replaceable;
            // Caculate is called on the hand before it is sorted with CompareValue.
            var valuer = new GameObject("valuer").AddComponent<GuandanCardsValuer>();
            valuer.UpdateModel(new GuandanRuleContextModel
            {
                IsLevelCard = c => c.ToPoint() == TUCardNo.uc5,
                IsReplaceableCard = c => c == crHeart_5,
            });
            var hand = new CardListObject();
            hand.AddRange(new[] { crDiamond_2, crHeart_5, crSpade_3, crBlackJoker, crClub_A, crSpade_5, crRedJoker, crDiamond_A }.Select(Card));
            valuer.Caculate(hand, null);
            hand.Sort(valuer.CompareValue);
            Assert.Equal(new[] { crRedJoker, crBlackJoker, crHeart_5, crSpade_5, crClub_A, crDiamond_A, crSpade_3, crDiamond_2 },
                hand.Select(c => (TCardNo) c.Value));
            // The two aces share a groupId, while the heart 5 and the spade 5 get different ones.
            Assert.Equal(hand[4].ValueInCards.groupId, hand[5].ValueInCards.groupId);
            Assert.NotEqual(hand[2].ValueInCards.groupId, hand[3].ValueInCards.groupId);
            // After sorting, hand[3] is the spade 5: a level card, but not the replaceable one.
            Assert.True(valuer.IsLevelCard(hand[3]) && !valuer.IsReplaceableCard(hand[3]));
        }

        // Zipai: the hand valuer groups each small tile with its large twin (up to three), sets of four first, kan sets dimmed.
        [Fact]
        public void ZiPaiHandGroupsTwinsAndPutsFoursFirst()
        {
            // AutoGroup is set before Caculate; the nineteen values hold four 9s, three 5s, the
            // twins 3/13, 4/14 and 10/20, and single 7 and 17.
            var valuer = new GameObject("zipai").AddComponent<ZiPaiHandCardsValuer>();
            valuer.AutoGroup = true;
            var hand = new CardListObject();
            hand.AddRange(new[] { 3, 13, 4, 14, 5, 7, 9, 10, 20, 3, 4, 14, 5, 5, 17, 9, 9, 9, 20 }.Select(v => Card((TCardNo) v)));
            valuer.Caculate(hand, null);
            hand.Sort(valuer.CompareValue);
            // The four 9s come first; the only dimmed values are 5 and 9, the ones held three or
            // four times, and the hand splits into seven groups.
            Assert.Equal(new[] { 9, 9, 9, 9, 13, 3, 3, 4, 4, 14, 14, 5, 5, 5, 17, 7, 20, 20, 10 }, hand.Select(c => c.Value));
            Assert.Equal(new[] { 5, 9 }, hand.Where(c => c.ColorMode == CardColor.Lowlight).Select(c => c.Value).Distinct().OrderBy(v => v));
            Assert.Equal(7, hand.Select(c => c.ValueInCards.groupId).Distinct().Count());
        }
    }
}
