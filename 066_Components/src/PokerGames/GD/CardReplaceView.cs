/*
 * Replaces the values of cards in one card area, taking the new values from a Clojure map whose
 * keys identify cards. UpdateView finds the area through the card manager singleton. ReplaceCards
 * matches each map key to a card by id and starts one ReplaceCard task per match, awaiting them
 * all together. ReplaceCard writes the value at once for history replays. Otherwise it writes the
 * value when the replace effect's timeline signals, or at once if there is no timeline effect.
 */
using System.Linq;
using System.Threading.Tasks;
using clojure.lang;
using Components;
using Components.Card;
using Components.Card.Fxs;
using PokerGames.BT.Script;
using UnityEngine;

namespace PokerGames.GD
{
    public class CardReplaceView : ModelingView<CardReplaceModel>
    {
        [SerializeField] private string _replaceFxName;

        public override Task UpdateView(CardReplaceModel model)
        {
            var area = GetArea(model);
            return ReplaceCards(area, model);
        }
        
        async Task ReplaceCards(CardArea area, CardReplaceModel model)
        {
            // A missing manager or area ends the update with no change.
            if (area == null)
            {
                return;
            }
            
            var map = model.replaces as IPersistentMap;
            // A value that is not a map, or an empty map, means there is nothing to replace.
            if (map == null || !map.Cast<IMapEntry>().Any())
            {
                return;
            }
            
            // Keys with no matching card in the area are dropped, and all matched cards are
            // replaced concurrently.
            await Task.WhenAll(map.Cast<IMapEntry>()
                .Select(entry => new
                {
                    Id = ExtendPokerCard.GetCardId(entry.key()),
                    Value = entry.val()
                })
                .Select(i => new
                {
                    Card = area.Cards.Find(c => i.Id.Equals(ExtendPokerCard.GetCardId(c.CardContext))),
                    i.Value
                })
                .Where(i => i.Card != null)
                .Select(i => ReplaceCard(i.Card, i.Value, model.inGameHistory, model.changeValue, model.playFx))
            );
        }

        async Task ReplaceCard(ICardObject card, object target, bool skipAnim, bool changeValue, bool playFx)
        {
            // Shared by every branch below; with changeValue false no branch changes the card's
            // value, and only the effect may play.
            void changeValuePub()
            {
                if (changeValue)
                {
                    card.Value = (int)ExtendPokerCard.ToCardNo(target);    
                }
            }

            // inGameHistory arrives as skipAnim, so history replays set the value at once with no
            // effect.
            if (skipAnim)
            {
                changeValuePub();
                return;
            }

            if (playFx)
            {
                var cardFx = card.GetFx();

                if (cardFx != null)
                {
                    cardFx.ShowFx(_replaceFxName);

                    var fx = cardFx.GetFx(_replaceFxName);
                    if (fx != null)
                    {
                        if (fx.fx is TimelineFx timelineFx)
                        {
                            // The value changes when the timeline fires its signal, not when it
                            // starts. The task then waits the full duration in milliseconds, e.g.
                            // 1.5 s gives 1500 ms.
                            timelineFx.OnSignal = v => changeValuePub();
                            await Task.Delay((int)(timelineFx.Director.duration * 1000));
                        }
                        else
                        {
                            // Effects that are not timelines change the value at once, with no
                            // wait.
                            changeValuePub();
                        }
                        
                    }
                    else
                    {
                        changeValuePub();
                    }
                    
                }
                else
                {
                    changeValuePub();
                }
            }
            else
            {
                changeValuePub();
            }
        }

        private CardArea GetArea(CardReplaceModel model)
        {
            if (CardManager.Instance == null)
            {
                return null;
            }

            return CardManager.Instance.GetCardArea(model.areaType, model.areaIndex);
        }
    }
    
    /// <summary>
    /// Input for CardReplaceView: replaces is read as a Clojure persistent map, and areaType with
    /// areaIndex select the card area.
    /// </summary>
    public class CardReplaceModel
    {
        public bool inGameHistory;
        public object replaces;
        public bool changeValue;
        public bool playFx;
        public CardAreaType areaType;
        public int areaIndex;
    }
}
