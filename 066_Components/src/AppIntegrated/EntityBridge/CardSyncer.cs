/*
 * Pushes card-face data from Clojure maps into card renderers for poker, ZiPai and mahjong. Each
 * Sync method reads values through keywords cached once as static fields. It then finds the
 * matching component on the renderer's transform and hands the values to it. None of them returns
 * a cleanup action. The poker path also drives effect toggles for level cards and group frames.
 */
using System;
using ChinesePokerAI;
using clojure.lang;
using Clojure = Nornerio.ClojureTool.Clj;
using Components.Card;
using Components.Card.Fxs;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using Mahjong;
using PokerGames.BT.Script;
using static AppIntegrated.RenderContext;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
    public class CardSyncer
    {
        #region POKER

        private static readonly object KeyFaceIndex = Clojure.Keyword("face-index");
        private static readonly object KeyCard = Clojure.Keyword("card");
        /// <summary>
        /// The namespaced keys resolve to forms such as :card-effect/card-color.
        /// </summary>
        private static readonly object KeyCardColor = Clojure.Keyword("card-effect", "card-color");
        private static readonly object KeyFaceType = Clojure.Keyword("card-effect", "face-type");
        private static readonly object KeyGroupFrame = Clojure.Keyword("card-effect", "group-frame");
        private static readonly object KeyRenderId = Clojure.Keyword("render-id");
        private static readonly object KeyColor = Clojure.Keyword("color");

        /// <summary>
        /// Resolves the card number in a fixed order: :card first, then :face-index through
        /// ForceToCardNo, and finally the whole data value treated as a card.
        /// </summary>
        public static Action SyncPokerCard(Transform renderer, object data)
        {
            var card = ClojureObjectConverter.Get(data, KeyCard);
            var faceIndexData = ClojureObjectConverter.Get(data, KeyFaceIndex);
            var cardNo = card != null
                ? ExtendPokerCard.ToCardNo(card)
                : faceIndexData != null
                    ? CardsCommon.ForceToCardNo(ClojureObjectConverter.CastInt(faceIndexData))
                    : ExtendPokerCard.ToCardNo(data);
            var colorData = ClojureObjectConverter.Get(data, KeyCardColor);
            // The custom color exists only when :card-effect/card-color is present, with white
            // passed as the parsing fallback. When the key is absent the helper receives null.
            var customColor = ClojureObjectConverter.CastString(colorData)?.Apply(s => ColorFormatter.ToColor(s, Color.white));
            var cardObject = renderer.GetComponent<CardObject>();
            ((NewPokerMeshHelper)cardObject.MeshHelper).Render(data, cardNo, customColor);
            var fx = cardObject.GetFx();
            if (fx != null)
            {
                // 级牌效果互斥
                var faceType = ClojureObjectConverter.Get(data, KeyFaceType) as Keyword;
                // Each branch switches one effect off before switching the other on, so at most
                // one is lit. For example, :heart-level-card turns gd-level-card off and
                // gd-god-card on. Any other or missing face type turns both off.
                switch (faceType?.Name)
                {
                    case "level-card":
                        fx.SetFx("gd-god-card", false);
                        fx.SetFx("gd-level-card", true);
                        break;
                        
                    case "heart-level-card":
                        fx.SetFx("gd-level-card", false);
                        fx.SetFx("gd-god-card", true);
                        break;
                        
                    default:
                        fx.SetFx("gd-level-card", false);
                        fx.SetFx("gd-god-card", false);
                        break;
                }

                // Group framing is handled only when the "in-group" entry holds a CardGroupFx.
                if (fx.GetFx("in-group") is { fx: CardGroupFx cardGroupFx })
                {
                    if (ClojureObjectConverter.Get(data, KeyGroupFrame) is { } groupData)
                    {
                        var renderId = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(groupData, KeyRenderId));
                        var frameColor = ColorFormatter.ToColor(ClojureObjectConverter.CastString(ClojureObjectConverter.Get(groupData, KeyColor)), Color.white);
                        // The frame color's text serves as the group key, so frames with equal
                        // colors produce the same key.
                        var colorKey = frameColor.ToString();
                        cardGroupFx.SetGroupProps(colorKey, renderId, null, frameColor);
                        cardGroupFx.SetGroupTitle(null);
                        cardGroupFx.Toggle(true);
                    }
                    else
                    {
                        // Without :card-effect/group-frame, the group frame is switched off.
                        cardGroupFx.Toggle(false);
                    }
                }

                // Runs after all toggles above so that the effects apply their final states
                // together.
                fx.RefreshAllActive();
            }
            return null;
        }

        #endregion

        #region ZiPai

        /// <summary>
        /// The ZiPai path renders only the face index and the optional color; it touches no
        /// effects.
        /// </summary>
        public static Action SyncZiPaiCard(Transform renderer, object data)
        {
            var faceIndex = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, KeyFaceIndex));
            var colorData = ClojureObjectConverter.Get(data, KeyCardColor);
            var customColor = ClojureObjectConverter.CastString(colorData)?.Apply(s => ColorFormatter.ToColor(s, Color.white));
            var cardObject = renderer.GetComponent<CardObject>();
            ((ZiPaiCardMeshHelper)cardObject.MeshHelper).Render(faceIndex, customColor);
            return null;
        }

        #endregion

        #region 牌

        public static Action SyncMahjongTile(Transform renderer, object data)
        {
            var tile = renderer.GetComponent<Tile>();
            var faceIndex = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, KeyFaceIndex));
            // Code is written only when it changes, so an unchanged index does not go through the
            // setter again.
            if (tile.Code != faceIndex) tile.Code = faceIndex;
            return null;
        }

        #endregion
    }
}
