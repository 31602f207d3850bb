/*
 * Drives the card components the way scenes and rooms use them: areas, the manager that runs card
 * commands, the selector, sorters, layouts, layout updaters and fx hooks. Helpers build each
 * component on an inactive GameObject, fill its serialized fields by reflection, then activate it.
 * A CardManager table is assembled from areas placed by type and index. Each test then pushes
 * commands or models (UpdateModel, InCard, OutCard, OnClick) and reads back card values, rounded
 * local positions, selection and colour state. Timed work is advanced with Engine.Step, and the
 * "Unity engine" collection keeps these tests from running in parallel with the other engine
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ChinesePokerAI;
using ChinesePokerAI.SDH;
using Components.Card;
using Components.Card.CardFiner;
using Components.Card.Fxs;
using Components.Card.Layout;
using Components.Card.Layouts;
using Components.Card.Updater;
using Components.WorldInput;
using PokerGames.BT.Script;
using PokerGames.Common.GameAssistant;
using SDH.View;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ChinesePokerAI.TCardNo;

namespace Support.Tests
{
    [Collection("Unity engine")]
    public class CardComponentsTests
    {
        class FlatMesh : MonoBehaviour, ICardMeshHelper
        {
            public void SetLayer(int layer) { }
            public Bounds GetMeshBounds() => new Bounds(Vector3.zero, Vector3.one);
            public Vector3 GetCardSize() => Vector3.one;
            public void Render(IRenderCard target) { }
        }

        // Serialized fields, set as a scene would.
        static T Set<T>(T target, string field, object value)
        {
            // Walks from the runtime type up through its base types, because GetField with
            // NonPublic does not return private fields declared on a base class.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) { f.SetValue(target, value); return target; }
            }
            // No type in the chain declares the field, so the test stops here instead of running
            // with a default value; on success the target is returned so calls can be chained, as
            // with Set(Set(...)).
            throw new MissingFieldException(field);
        }

        static T Add<T>(params (string, object)[] fields) where T : Component
        {
            // Every built object gets a RectTransform, so UI components such as Button sit on the
            // transform type they expect.
            var go = new GameObject(typeof(T).Name, typeof(RectTransform));
            // Added while inactive, the component's Awake and OnEnable wait until SetActive(true),
            // so they run with the fields below already in place.
            go.SetActive(false);
            var c = go.AddComponent<T>();
            foreach (var (name, value) in fields) Set(c, name, value);
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// Card template: FlatMesh supplies size and bounds, and the BoxCollider is what Hit puts
        /// into a RaycastHit so the selector can find the tapped card.
        /// </summary>
        static CardObject Prefab() => new GameObject("card", typeof(FlatMesh), typeof(BoxCollider)).AddComponent<CardObject>();

        /// <summary>
        /// Animations and listeners start as empty collections and the finders become a list;
        /// layout stays null unless given.
        /// </summary>
        static CardArea Area(CardAreaType type, int index, CardsLayout layout = null, params CardFinder[] finders) =>
            Add<CardArea>(("cardAreaType", type), ("cardAreaIndex", index), ("layout", layout), ("anims", new CardsAnimation[0]),
                ("cardFinders", finders.ToList()), ("listeners", new List<CardAreaListener>()));

        static CardManager Table(CardObject prefab, params CardArea[] areas)
        {
            // Twelve arrays, one per area type value, each with four slots for area indexes; types
            // and indexes not passed in stay empty, which is how a command can name an area the
            // table lacks.
            var arrays = Enumerable.Range(0, 12).Select(_ => new CardAreaArray(4)).ToArray();
            // Each area goes into arrays[(int)type][index], e.g. an Out area of index 1 goes into
            // slot 1 of the Out array.
            foreach (var a in areas) arrays[(int) a.areaType][a.areaIndex] = a;
            // The pool's default prefab is the same template, so pooled and instantiated cards
            // look alike.
            return Add<CardManager>(("cardPool", new CardPool { defaultPrefab = prefab }), ("areas", arrays), ("OnCardCmds", new CardCmdsListenr()));
        }

        // Big-two style: point rank first (3 low .. red joker high), then suit.
        static CardsSorter Sorter(params (string, object)[] more) =>
            Add<CardsSorter>(new[] { ("PointValue", (object) Enumerable.Range(0, 17).Select(p => p * 10).ToArray()),
                ("ColorValue", Enumerable.Range(0, 8).ToArray()), ("minValueInGroup", new int[0]) }.Concat(more).ToArray());

        /// <summary>
        /// offsetSelect raises a selected card by 0.5 along z, which is why raised cards read z 0.5
        /// and lowered ones z 0 in the assertions.
        /// </summary>
        static LinearLayout Linear(CardsSorter sorter = null, params (string, object)[] more) =>
            Add<LinearLayout>(new[] { ("sorter", (object) sorter), ("offsetSelect", new Vector3(0, 0, 0.5f)) }.Concat(more).ToArray());

        static CardListObject Cards(CardObject prefab, params int[] values)
        {
            var list = new CardListObject();
            // Each value gets its own instance of the template, so cards are distinct objects even
            // when their values repeat.
            list.AddRange(values.Select(v => { var card = UnityEngine.Object.Instantiate(prefab); card.Value = v; return card; }));
            return list;
        }

        static int[] Values(CardArea area) => area.Cards.Select(c => c.Value).ToArray();
        /// <summary>
        /// Positions are rounded to three decimals so float noise does not break equality with the
        /// expected vectors.
        /// </summary>
        static Vector3[] Positions(CardArea area) => area.Cards.Select(c => Round(c.transform.localPosition)).ToArray();
        static Vector3 Round(Vector3 v) => new Vector3((float) Math.Round(v.x, 3), (float) Math.Round(v.y, 3), (float) Math.Round(v.z, 3));
        static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);

        // What the engine's raycast gives the selector when a card is tapped.
        static RaycastHit Hit(ICardObject card) => (RaycastHit) Set<object>(new RaycastHit(), "m_Collider", card.transform.GetComponent<Collider>());

        // The server's deal, a play and the discard reach the areas as card commands; the hand is sorted and laid out.
        [Fact]
        public void DealPlayAndDiscardMoveCardsThroughTheAreas()
        {
            var prefab = Prefab();
            // The Init area is the source of dealt cards and is given the template to make them
            // from.
            var init = Set(Area(CardAreaType.Init, 0), "cardPref", prefab);
            var hand = Area(CardAreaType.Hand, 0, Linear(Sorter()));
            var (outArea, discard, temp) = (Area(CardAreaType.Out, 0), Area(CardAreaType.Discard, 0), Area(CardAreaType.Temp, 0));
            var manager = Table(prefab, init, hand, outArea, discard, temp);

            // Records one (card count, action) pair per callback the command fires.
            var dealt = new List<(int, CardAction)>();
            manager.UpdateModel(new CardCmds(CardAreaType.Init, 0, new[] { crClub_3, crHeart_A, crClub_3, crRedJoker }, CardAction.Deal,
                CardAreaType.Hand, 0, true, (cards, action) => dealt.Add((cards.Length, action))));
            // One callback for all four cards, and the Init area is left empty.
            Assert.True(dealt.SequenceEqual(new[] { (4, CardAction.Deal) }) && init.Cards.Count == 0);
            // The sorter puts the highest card first: the red joker, then the heart A, then the
            // two club 3s.
            Assert.Equal(new[] { 54, 27, 3, 3 }, Values(hand));
            // Four cards are centred on zero 0.4 apart in x, and each later card sits one unit
            // higher in y.
            Assert.Equal(new[] { V(-0.6f, 0), V(-0.2f, 1), V(0.2f, 2), V(0.6f, 3) }, Positions(hand));

            // The raised one of two equal cards is the one played (SDH shows it on the way, in Temp); the rest is lowered.
            var played = hand.Cards[3];
            // Both the red joker (index 0) and the second club 3 (index 3) are raised; the command
            // names only a club 3, and the raised copy at index 3 is the one expected to leave.
            played.isSelected = hand.Cards[0].isSelected = true;
            // InsertArea splits the Hand-to-Out move into two legs that pass through Temp.
            var legs = new CardCmds(CardAreaType.Hand, 0, new[] { crClub_3 }, CardAction.Out, CardAreaType.Out, 0, true).InsertArea(new CardAreaId(CardAreaType.Temp));
            // First leg: Hand to Temp.
            manager.UpdateModel(legs[0]);
            Assert.Same(played, Assert.Single(temp.Cards));
            // Second leg: Temp to Out.
            manager.UpdateModel(legs[1]);
            Assert.True(legs.Length == 2 && temp.Cards.Count == 0 && outArea.Cards.Single() == played);
            Assert.Equal(new[] { 54, 27, 3 }, Values(hand));
            // After the play, the raised joker is lowered and the played card is no longer
            // selected.
            Assert.DoesNotContain(hand.Cards.Append(played), c => c.isSelected);

            // A move naming an area the table lacks is skipped; the others run.
            manager.UpdateModel(new CardCmds(new[] { new CardMove(CardAreaType.Out, 3, null, CardAction.DisCard, CardAreaType.Discard, 0),
                CardCmdsExt.BuildDiscardOutCards(1, true).moves[0] }, true));
            // The first move names Out index 3, which has no area, and is passed over; the second
            // move, built by BuildDiscardOutCards, carries the played card from Out to Discard.
            Assert.Empty(outArea.Cards);
            Assert.Same(played, Assert.Single(discard.Cards));

            // A reset empties every area; the next deal takes the pooled cards again.
            var before = hand.Cards.Concat(discard.Cards).ToList();
            // A reset command carries no moves, only the reset flag.
            manager.UpdateModel(new CardCmds { reset = true });
            // The cards leave every area and their GameObjects are deactivated, not destroyed, so
            // they remain available to the pool.
            Assert.True(hand.Cards.Count + discard.Cards.Count == 0 && before.All(c => !c.monoBehaviour.gameObject.activeSelf));
            // The next deal draws from that pool.
            manager.UpdateModel(new CardCmds(CardAreaType.Init, 0, new[] { crSpade_K, crDiamond_K }, CardAction.Deal, CardAreaType.Hand, 0, true));
            Assert.Equal(new[] { 52, 26 }, Values(hand));
            // Every newly dealt card is one of the cards from before the reset, active again.
            Assert.All(hand.Cards, c => Assert.True(before.Contains(c) && c.monoBehaviour.gameObject.activeSelf));
        }

        // The room's select model: a tap raises the card and what the advisor adds, the validator arms confirm, confirm and
        // pass send the pick; the reset assistant after a play frees the hand.
        [Fact]
        public void SelectorAppliesTheAdvisorValidatorAndSendsThePick()
        {
            var prefab = Prefab();
            var (hand, other) = (Area(CardAreaType.Hand, 0, Linear(Sorter())), Area(CardAreaType.Out, 0));
            // After sorting, the spade 9 comes first and the two 8s follow, as the indexes used
            // below show.
            hand.InCard(Cards(prefab, (int) crHeart_8, (int) crClub_8, (int) crSpade_9), true);
            // A card in a different area, used later to check that taps outside the selector's
            // area are ignored.
            other.InCard(Cards(prefab, (int) crHeart_9), true);
            var (ok, pass) = (Add<Button>(), Add<Button>());
            var selector = Add<CardSelector>(("cardArea", hand), ("btnConfirm", ok), ("btnPass", pass), ("areaSwitchers", new LayoutSwitcher[0]));
            // The selector is driven through its IClickListener interface, as world input drives
            // it.
            var click = (IClickListener) selector;
            TCardNo[] sent = null;
            var asked = new List<TCardNo>();
            // The advisor records every card it is asked about and adds the club 8 when the heart
            // 8 moves; the validator accepts exactly two cards of one point; the selector callback
            // stores the pick.
            selector.UpdateModel(new CardSelectModel
            {
                cardArea = CardAreaType.Hand, action = CardAction.Out, canSelect = true, canPass = true,
                advisor = (picked, moved) => { asked.Add(moved); return moved == crHeart_8 ? new AdvisorResult(new[] { crClub_8 }) : AdvisorResult.Empty; },
                validator = picked => picked.Length == 2 && picked[0].ToPoint() == picked[1].ToPoint(),
                selector = picked => sent = picked,
            });
            // Confirm and pass are both shown, but confirm stays disabled until the pick is valid.
            Assert.True(ok.gameObject.activeSelf && pass.gameObject.activeSelf && !ok.interactable);

            var (s9, h8) = (hand.Cards[0], hand.Cards[1]);
            // Tapping the heart 8 is handled, so OnClick returns true.
            Assert.True(click.OnClick(true, Hit(h8), false));
            // The advisor is asked twice: first with crBack, then with the tapped heart 8.
            Assert.Equal(new[] { crBack, crHeart_8 }, asked);
            // The club 8 is added to the pick, the pair passes the validator and confirm becomes
            // interactable.
            Assert.True(ok.interactable && hand.Cards.Select(c => c.isSelected).SequenceEqual(new[] { false, true, true }));
            // The two raised cards sit 0.5 forward in z; the spade 9 stays at 0.
            Assert.Equal(new[] { 0f, 0.5f, 0.5f }, Positions(hand).Select(p => p.z));
            // Confirm sends the picked pair in hand order.
            ok.onClick.Invoke();
            Assert.Equal(new[] { crHeart_8, crClub_8 }, sent);
            // Pass sends an empty pick, not null.
            pass.onClick.Invoke();
            Assert.Empty(sent);

            // Taps on another area's card, on a disabled card, over the UI or while banned change nothing.
            Assert.True(click.OnClick(true, Hit(other.Cards[0]), false));
            // A card that is not interactable ignores taps.
            s9.IsInteractable = false;
            Assert.True(click.OnClick(true, Hit(s9), false));
            // With the over-UI flag set, OnClick returns false and nothing changes.
            Assert.False(click.OnClick(true, Hit(h8), true));
            Assert.False(other.Cards[0].isSelected || s9.isSelected || !h8.isSelected);

            // After a play the room sends a closed model with the reset assistant.
            s9.ColorMode = CardColor.Lowlight;
            // A closed model with banInteract, carrying the reset assistant.
            selector.UpdateModel(new CardSelectModel { cardArea = CardAreaType.Hand, banInteract = true, cardAssistant = GameAssistantFactory.ResetCardStatusAssistant });
            // The assistant makes the card interactable again and restores its default colour.
            Assert.True(s9.IsInteractable && s9.ColorMode == CardColor.Default);
            // Both buttons are hidden and taps are refused.
            Assert.False(ok.gameObject.activeSelf || pass.gameObject.activeSelf || click.OnClick(true, Hit(s9), false));

            // Click mode: a tap raises the card and hands its number to the clicker, a second tap keeps it raised.
            var tapped = new List<TCardNo>();
            // Click mode: every tap hands the card's number to the given callback.
            selector.UpdateModel(new CardSelectModel(CardAreaType.Hand, 0, tapped.Add));
            for (var i = 0; i < 2; i++) click.OnClick(true, Hit(s9), false);
            // Two taps report the card twice and leave it raised, so a second tap does not toggle
            // it off.
            Assert.True(s9.isSelected && tapped.SequenceEqual(new[] { crSpade_9, crSpade_9 }));
        }

        // SDH: the sorter ranks by point and suit, puts the trump group first, and re-sorts once the host suit is chosen.
        [Fact]
        public void HandSortsTrumpsFirstAndReSortsOnTheChosenHostSuit()
        {
            // Point indexes at or above (int)TUCardNo.ucB get 2000 + p, which puts them above
            // every other point, e.g. index 5 maps to 50 while an index at or past ucB maps to
            // 2000 or more; the rest get p * 10.
            var points = Enumerable.Range(0, 17).Select(p => p >= (int) TUCardNo.ucB ? 2000 + p : p * 10).ToArray();
            // Adds the host colour value, group minimums, a group value type and the group config
            // on top of the default sorter fields.
            var sorter = Sorter(("PointValue", points), ("hostColorValue", 1000), ("minValueInGroup", new[] { 1000, 0 }),
                ("groupValueType", 2), ("GroupValueConfig", new[] { 1, 0 }));
            var hand = Area(CardAreaType.Hand, 0, Linear(sorter));
            hand.InCard(Cards(Prefab(), (int) crHeart_3, (int) crSpade_A, (int) crBlackJoker, (int) crHeart_K, (int) crClub_2), true);
            // Before any host suit is chosen, the black joker and the club 2 lead, followed by the
            // spade A, heart K and heart 3.
            Assert.Equal(new[] { crBlackJoker, crClub_2, crSpade_A, crHeart_K, crHeart_3 }, Values(hand).Select(v => (TCardNo) v));

            // The updater re-sorts this hand through the shared sorter whenever the host model
            // changes.
            var updater = Add<HostColorUpdater>(("sorter", sorter), ("area", hand));
            // While another player is still choosing, the order is kept and the club 2 stays
            // second.
            updater.UpdateModel(new HostView.Model { phase = HostView.Model.Phase.OtherChoosing, hostType = TCardHostType.chtHeart });
            Assert.Equal((int) crClub_2, hand.Cards[1].Value);
            // Once choosing is complete with hearts, the hearts move up behind the joker and the
            // club 2 and spade A follow.
            updater.UpdateModel(new HostView.Model { phase = HostView.Model.Phase.Complete, hostType = TCardHostType.chtHeart });
            Assert.Equal(new[] { crBlackJoker, crHeart_K, crHeart_3, crClub_2, crSpade_A }, Values(hand).Select(v => (TCardNo) v));
            var group = sorter.GetCardToGroupValue(new CardListObject());
            // The group function marks the joker and both hearts as group 1 and the rest as group
            // 0.
            Assert.Equal(new[] { 1, 1, 1, 0, 0 }, hand.Cards.Select(c => group(c)));

            // NCGZ groups by point; with four jokers the red ones join the black ones.
            var (ncgz, jokers) = (Sorter(("groupRuleInNCGZ", true)), Cards(Prefab(), (int) crRedJoker, (int) crBlackJoker, (int) crRedJoker, (int) crClub_2));
            // With two jokers, each kind keeps its own id: red 15, black 14, and the club 2 gets
            // 13.
            Assert.Equal(new[] { 15, 14, 15, 13 }, jokers.Select(c => ncgz.GetCardToGroupId(jokers)(c)));
            // A fifth card brings the jokers to four: two red and two black.
            jokers.AddRange(Cards(Prefab(), (int) crBlackJoker));
            // With four jokers, the red ones take the black joker's id 14.
            Assert.Equal(new[] { 14, 14, 14, 13, 14 }, jokers.Select(c => ncgz.GetCardToGroupId(jokers)(c)));
        }

        // ZiPai: a wei reveals two of a hidden hand and joins the turned card in one move; the point area stacks each meld in
        // its own row, covered as its action says; a ti of unknown cards takes the hidden meld of that size.
        [Fact]
        public void ZiPaiMeldsStackByGroupAndATiOfBacksTakesTheHiddenMeld()
        {
            var prefab = Prefab();
            // The Init area is the source of every card these commands move and is given the
            // template.
            var init = Set(Area(CardAreaType.Init, 0), "cardPref", prefab);
            // The hand is set to use dark cards, so its dealt cards stay as zero values until a
            // move reveals them.
            var (hand, outArea) = (Set(Area(CardAreaType.Hand, 1), "usingDarkCard", true), Area(CardAreaType.Out, 1));
            // The valuer decides the grouping and groupAsCol stacks each group as its own column.
            var layout = Add<GroupLinearLayout>(("valuer", Add<ZiPaiPointCardsValuer>()), ("groupAsCol", true));
            // FindUnknownTiSource is the finder that lets the Point area answer a ti named only by
            // default card numbers.
            var point = Area(CardAreaType.Point, 1, layout, Add<FindUnknownTiSource>());
            var manager = Table(prefab, init, hand, outArea, point);
            // Every move built here lands in index 1 of its destination area.
            CardMove Move(CardAreaType src, int srcIndex, CardAreaType dest, CardAction action, params int[] cards) =>
                new CardMove(src, srcIndex, cards.Select(c => (TCardNo) c).ToArray(), action, dest, 1);

            // Deals four zero cards to the hand, puts a ti of four zero cards into Point and turns
            // a 5 into Out.
            manager.UpdateModel(new CardCmds(new[] { Move(CardAreaType.Init, 0, CardAreaType.Hand, CardAction.Deal, 0, 0, 0, 0),
                Move(CardAreaType.Init, 0, CardAreaType.Point, CardAction.Ti, 0, 0, 0, 0), Move(CardAreaType.Init, 0, CardAreaType.Out, CardAction.Deal, 5) }, true));
            var landed = new List<ICardObject[]>();
            // Two wei moves: Out's turned 5 stays in Out, and two 5s come out of the hand to join
            // it.
            manager.UpdateModel(new CardCmds(new[] { Move(CardAreaType.Out, 1, CardAreaType.Out, CardAction.Wei, 5),
                Move(CardAreaType.Hand, 1, CardAreaType.Out, CardAction.Wei, 5, 5) }, true, (cards, _) => landed.Add(cards)));
            // Both moves land together, in one callback carrying three 5s.
            Assert.Equal(new[] { 5, 5, 5 }, Assert.Single(landed).Select(c => c.Value));
            // Two hidden cards were revealed as 5s and removed from the hand, leaving two zero
            // cards.
            Assert.Equal(new[] { 0, 0 }, Values(hand));
            // The three 5s move on to Point as a wei meld.
            manager.UpdateModel(new CardCmds(new[] { Move(CardAreaType.Out, 1, CardAreaType.Point, CardAction.Wei, 5, 5, 5) }, true));
            // A second wei of three zero cards comes straight from Init.
            manager.UpdateModel(new CardCmds(new[] { Move(CardAreaType.Init, 0, CardAreaType.Point, CardAction.Wei, 0, 0, 0) }, true));

            // Point holds the ti (four zeros), then the 5s, then the hidden wei.
            Assert.Equal(new[] { 0, 0, 0, 0, 5, 5, 5, 0, 0, 0 }, Values(point));
            // Each meld has its own group id, numbered from 1 in order of arrival.
            Assert.Equal(new[] { 1, 1, 1, 1, 2, 2, 2, 3, 3, 3 }, point.Cards.Select(c => c.ValueInCards.groupId));
            // Cover follows each meld's action; in the ti, only the fourth card is uncovered.
            Assert.Equal(new[] { true, true, true, false, true, true, true, true, true, true }, point.Cards.Select(c => c.isCovered));
            // The ti's column is centred 0.4 apart at z 0; the next meld starts at x 0 at z 1,
            // stepping 0.4 in x and one in y per card.
            Assert.Equal(new[] { V(-0.6f, 0), V(-0.2f, 1), V(0.2f, 2), V(0.6f, 3), V(0, 0, 1), V(0.4f, 1, 1), V(0.8f, 2, 1) }, Positions(point).Take(7));
            // The third meld's last card sits at z 2, one step further than the second meld.
            Assert.Equal(V(0.8f, 2, 2), Positions(point)[9]);

            // The last three cards are the hidden wei.
            var hidden = point.Cards.Skip(7).ToList();
            // A ti from Point naming three default card numbers; the finder picks the hidden
            // three-card meld.
            manager.UpdateModel(new CardCmds(new[] { new CardMove(CardAreaType.Point, 1, new TCardNo[3], CardAction.Ti, CardAreaType.Out, 1) }, true));
            // Exactly those three cards, in order, move to Out, and seven stay in Point.
            Assert.True(hidden.SequenceEqual(outArea.Cards) && point.Cards.Count == 7);
        }

        // Layouts give each card a place: rows of a hand, Guandan's columns per group, a fanned list spread over a total span.
        [Fact]
        public void LayoutsPlaceCardsInRowsColumnsAndSpans()
        {
            var prefab = Prefab();
            // At most three cards per row, and a new row is centred in x only.
            var rows = Linear(null, ("maxNumInRow", 3), ("centerInNewRow", new Bool3(true, false, false)));
            var five = Cards(prefab, 1, 2, 3, 4, 5);
            // The fifth card is raised, so its z gains the 0.5 select offset.
            five[4].isSelected = true;
            // Row one places three cards at -0.4, 0 and 0.4; row two centres two cards at ±0.2
            // with z 1, and the raised fifth card reads 1.5.
            Assert.Equal(new[] { V(-0.4f, 0), V(0, 1), V(0.4f, 2), V(-0.2f, 0, 1), V(0.2f, 1, 1.5f) }, rows.Calculate(five).Select(t => Round(t.position)));
            // Five cards make two rows; zero cards still count as one row, yet laying out an empty
            // list returns no entries.
            Assert.True(rows.CalcRowCount(5) == 2 && rows.CalcRowCount(0) == 1 && rows.Calculate(new CardListObject()).Length == 0);

            var guandan = Add<GuanDanCardsLayout>();
            var groups = Cards(prefab, (int) crClub_A, (int) crHeart_A, (int) crSpade_K);
            // groupId is i / 2, so cards 0 and 1 form group 0 and card 2 forms group 1.
            for (var i = 0; i < 3; i++) groups[i].ValueInCards = new CardValue { groupId = i / 2 };
            // Group 0 is a column at x -0.25 whose second card drops 0.1 in y and moves 0.4 in z;
            // group 1 stands alone at x 0.25.
            Assert.Equal(new[] { V(-0.25f, 0), V(-0.25f, -0.1f, 0.4f), V(0.25f, 1) }, guandan.Calculate(groups).Select(t => Round(t.position)));

            // The offset of 2 and the rotation of 30 are totals spread over the cards; x and the z
            // angle are centred, and each card is turned by its own rotation.
            var fan = Add<CardListLayout>(("cfg", new CardsLayoutConfig { offset = new Vector3(2, 0, 0), offsetAsSumMode = true, centerOffset = new Bool3(true, false, false),
                useRotationForeach = true, rotation = new Vector3(0, 0, 30), rotationAsSumMode = true, centerRotation = new Bool3(false, false, true) }));
            var data = fan.Calculate(Cards(prefab, 1, 2, 3, 4));
            // Each card's step is turned with the card, so the row bends into an arc.
            Assert.Equal(new[] { V(-0.736f, 0.146f), V(-0.249f, 0.016f), V(0.249f, 0.016f), V(0.736f, 0.146f) }, data.Select(t => Round(t.position)));
            // The 30 degrees over four cards gives 7.5 per step, centred as ±3.75 and ±11.25;
            // DeltaAngle turns 348.75 into -11.25.
            Assert.Equal(new[] { -11.25f, -3.75f, 3.75f, 11.25f }, data.Select(t => (float) Math.Round(Mathf.DeltaAngle(0, t.rotation.eulerAngles.z), 2)));
        }

        // The rooms' layout switches: a named layout for a seat's hand, the base area's toggle with its timed return, the
        // small-hand layout by card count; a play's point cards flash.
        [Fact]
        public void UpdatersSwitchLayoutsAndFlashCards()
        {
            var prefab = Prefab();
            // show differs from plain only in a card margin of 1 along x.
            var (plain, show) = (Linear(), Linear(null, ("CardMargin", new Vector3(1, 0, 0))));
            var hand = Area(CardAreaType.Hand, 2, plain);
            hand.InCard(Cards(prefab, 1, 2, 3), true);
            // LayoutConfig is a private nested type, so it is created and filled through
            // reflection.
            var configType = typeof(LayoutChanger).GetNestedType("LayoutConfig", BindingFlags.NonPublic);
            var config = Set(Set(Activator.CreateInstance(configType, true), "type", LayoutType.HandShow), "layout", show);
            var configs = Array.CreateInstance(configType, 1);
            configs.SetValue(config, 0);
            // The changer holds areas by slot: null first, then the hand.
            var changer = Add<LayoutChanger>(("areas", new[] { null, hand }), ("configs", configs));
            // HandShow for hand 2 applies show, and a margin of 1 spreads three cards to x -1, 0
            // and 1.
            changer.UpdateModel(new LayoutChangerModel { areaType = CardAreaType.Hand, areaIndex = 2, layout = LayoutType.HandShow });
            Assert.Equal(new[] { -1f, 0, 1 }, Positions(hand).Select(p => p.x));
            // BaseShow has no config entry, and the next model names hand 1, not 2; neither
            // replaces show.
            changer.UpdateModel(new LayoutChangerModel { areaType = CardAreaType.Hand, areaIndex = 2, layout = LayoutType.BaseShow });
            changer.UpdateModel(new LayoutChangerModel { areaType = CardAreaType.Hand, areaIndex = 1, layout = LayoutType.HandShow });
            Assert.Same(show, hand.safeLayout);

            var baseArea = Area(CardAreaType.Base, 0, plain);
            var switcher = Add<LayoutSwitcher>(("area", baseArea), ("layout", show), ("timeAuto", 0.05f));
            // These switch rights are for Base index 1, but the switcher's area is index 0.
            switcher.UpdateModel(new SwitchRight(CardAreaType.Base, 1, true, true));
            // So the switcher cannot switch, Switch returns 0 and the layout stays plain.
            Assert.False(switcher.canSwitch || switcher.Switch() != 0 || baseArea.safeLayout != plain);
            // Rights for the switcher's own index.
            switcher.UpdateModel(new SwitchRight(CardAreaType.Base, 0, true));
            // Switch toggles to show; the next Switch toggles back to plain.
            switcher.Switch();
            Assert.Same(show, baseArea.safeLayout);
            switcher.Switch();
            Assert.Same(plain, baseArea.safeLayout);
            // Switched by the room, the swap goes back by itself after its time.
            switcher.UpdateModel(new SwitchRight { type = CardAreaType.Base, can = true, switchNow = true });
            Assert.Same(show, baseArea.safeLayout);
            // Six engine steps pass the 0.05 s timeAuto, so the layout goes back to plain.
            for (var i = 0; i < 6; i++) Engine.Step();
            Assert.Same(plain, baseArea.safeLayout);

            var (out0, small, wide) = (Area(CardAreaType.Out, 0), Linear(), Linear());
            // The listener swaps the area's layout by card count.
            out0.RegisterListener("count", Add<LayoutChangerByCount>(("area", out0), ("minLayout", small), ("defaultLayout", wide)));
            // At five cards, the small layout applies.
            out0.InCard(Cards(prefab, (int) crClub_5, (int) crHeart_4, (int) crSpade_K, 7, 8), true);
            Assert.Same(small, out0.safeLayout);
            // A sixth card switches to the default layout.
            out0.InCard(Cards(prefab, 9), true);
            Assert.Same(wide, out0.safeLayout);
            // Taking the sixth card away brings the small layout back.
            out0.OutCard(new[] { (TCardNo) 9 }, null, CardAction.DisCard, null);
            Assert.Same(small, out0.safeLayout);

            var flash = Add<CardColorChanger>(("cardAreas", new[] { out0 }));
            // UpdateModel returns the model's animTimeTaken as the time the flash takes.
            Assert.Equal(0.3f, flash.UpdateModel(new CardColorChangerModel { type = CardAreaType.Out, targets = new[] { crClub_5, crSpade_K },
                color = CardColor.Highlight, flashTimes = 1, animTimeTaken = 0.3f }));
            // Cards keep insertion order, since this area has no layout; the two targets are lit
            // and the card between them stays default.
            Assert.Equal(new[] { CardColor.Highlight, CardColor.Default, CardColor.Highlight }, out0.Cards.Take(3).Select(c => c.ColorMode));
        }

        // Fx hooks: a tap lights the card's pick fx in place of re-laying the hand, an action's effect rides on the cards it
        // brought in, and a played card leaves both behind.
        [Fact]
        public void FxHooksFollowPicksActionsAndPlays()
        {
            var prefab = Prefab();
            // The fx only switches its own GameObject, since it does not control a renderer.
            var pick = Set(new GameObject("pick").AddComponent<VisibilityFx>(), "controlRenderer", false);
            pick.gameObject.SetActive(false);
            // As a child of the template, every instantiated card carries this fx as its first
            // child.
            pick.transform.SetParent(prefab.transform, false);
            // Registers the fx under the key "pick", the name the selection updater and the reset
            // listener use.
            Set(prefab, "m_cardFx", Set(prefab.gameObject.AddComponent<CardFx>(), "fxs", new[] { new CardFx.Fx { key = "pick", fx = pick } }));
            var hand = Area(CardAreaType.Hand, 0, Linear());
            hand.RegisterListener("fx", Add<UpdateFxForOutCard>(("resetFxNames", new[] { "pick" })));
            // Effects are indexed by CardAction; only Peng has one.
            var effects = new Transform[(int) CardAction.Peng + 1];
            effects[(int) CardAction.Peng] = new GameObject("peng").transform;
            hand.RegisterListener("effect", Add<CardEffectAppender>(("actionEffect", effects)));
            var cards = Cards(prefab, 1, 2);
            // The action marks these incoming cards, so the appender attaches Peng's effect to
            // each.
            cards.cardsAction = CardAction.Peng;
            hand.InCard(cards, true);
            // The effect's instance becomes each card's second child, after the pick fx.
            Assert.All(hand.Cards, c => Assert.Equal("peng(Clone)", c.transform.GetChild(1).name));

            // With a selection updater in place, a tap is shown through the "pick" fx.
            var selector = Add<CardSelector>(("cardArea", hand), ("areaSwitchers", new LayoutSwitcher[0]),
                ("cardSelectionUpdater", Add<CardSelectionFx>(("_selectionFxName", "pick"))));
            selector.UpdateModel(new CardSelectModel { cardArea = CardAreaType.Hand, canSelect = true });
            ((IClickListener) selector).OnClick(true, Hit(hand.Cards[0]), false);
            // Only the tapped card's pick fx is active.
            Assert.Equal(new[] { true, false }, hand.Cards.Select(c => c.transform.GetChild(0).gameObject.activeSelf));
            // The tapped card stays at z 0: the fx replaces the select offset.
            Assert.Equal(0f, hand.Cards[0].transform.localPosition.z);

            var played = hand.Cards[0];
            // The hand plays crClub_A; the first card is the one checked afterwards.
            hand.OutCard(new[] { crClub_A }, null, CardAction.Out, null);
            // One frame lets the listeners react to the out-card.
            Engine.Step();
            // The played card is lowered and its pick fx is off.
            Assert.False(played.isSelected || played.transform.GetChild(0).gameObject.activeSelf);
            // The played card has only one child left, so its action effect is gone.
            Assert.Equal(1, played.transform.childCount);
            // The card still in hand keeps both the pick fx and the effect.
            Assert.Equal(2, hand.Cards[0].transform.childCount);
        }
    }
}
