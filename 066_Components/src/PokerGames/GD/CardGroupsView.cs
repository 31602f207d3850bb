/*
 * Marks cards in a card area that share a group id with a per-card group effect. The border look
 * and the title come from the config whose combination name matches the one read from the first
 * card's context. UpdateView groups the area's cards by group id. It hides the effect on groups
 * with fewer than two cards and on groups with no matching config. It shows the effect on the
 * rest, numbering their layers upward from 1. ShowGroupFx sets the border on every card of a group
 * and puts the title on one chosen card; the two inspector helpers run the same show and hide
 * paths on child cards.
 */
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Components.Card;
using Components.Card.Fxs;
using Nornerio.ClojureTool;
using UnityEngine;

namespace PokerGames.GD
{
    public class CardGroupsView: MonoBehaviour
    {
        [SerializeField] private CardArea _targetArea;
        [SerializeField] private CombConfig[] _combConfigs;
        [SerializeField] private string GroupFxKey = "in-group";
        
        [System.Serializable]
        class CombConfig
        {
            public string CombName;
            public string DisplayName;
            public Texture BorderTexture;
            public Color BorderColor = Color.white;
        }

        [ClickMe]
        public void UpdateView()
        {
            // GroupBy keeps the order in which group ids first appear, so layer numbers follow the
            // order of cards in the area.
            var groups = _targetArea.Cards.GroupBy(c => c.ValueInCards.groupId).Select(g => g.ToList()).ToList();

            var groupIdx = 1;
            foreach (var group in groups)
            {
                // A lone card is not drawn as a group, and hiding it here also clears an effect
                // left from an earlier update.
                if (group.Count < 2)
                {
                    HideGroupFx(group);
                    continue;
                }
                
                var first = group.FirstOrDefault();
                // A missing value, or one that is not a string, leaves comb null, so only a config
                // with a null CombName could match it.
                var comb = (first == null ? null : ClojureObjectConverter.Get(first.CardContext, "group-combi")) as string;
                var config = _combConfigs.FirstOrDefault(c => c.CombName == comb);

                if (config != null)
                {
                    // groupIdx grows only for shown groups, so shown groups get layers 1, 2, 3
                    // with no gaps left by hidden ones.
                    ShowGroupFx(group, groupIdx++, config);
                }
                else
                {
                    HideGroupFx(group);
                }
            }
        }

        private void ShowGroupFx(IList<ICardObject> group, int groupLayer, CombConfig config)
        {
            // The title card is picked by walking the group: a card replaces the current pick if
            // its local x is smaller or its local z is larger.
            var last = group[0];
            
            foreach (var card in group)
            {
                if (card.transform.localPosition.x < last.transform.localPosition.x ||
                    card.transform.localPosition.z > last.transform.localPosition.z)
                {
                    last = card;
                }

                var cardFx = card.GetFx();
                if (cardFx != null)
                {
                    var extFx = cardFx.GetFx(GroupFxKey);

                    if (extFx != null && extFx.fx is CardGroupFx groupFx)
                    {
                        // The first argument joins this object's name and the combination name,
                        // e.g. an object named Table with combination Pair gives Table-Pair.
                        groupFx.SetGroupProps($"{name}-{config.CombName}", groupLayer, config.BorderTexture, config.BorderColor);
                        // Every card's title is cleared here; only the chosen card gets the
                        // display name after the loop.
                        groupFx.SetGroupTitle(null);
                    }
                    cardFx.ShowFx(GroupFxKey);
                }
            }

            var lastCardFx = last.GetFx();
            if (lastCardFx != null)
            {
                var extFx = lastCardFx.GetFx(GroupFxKey);

                if (extFx != null && extFx.fx is CardGroupFx groupFx)
                {
                    groupFx.SetGroupTitle(config.DisplayName);
                }
            }
        }

        private void HideGroupFx(IList<ICardObject> group)
        {
            foreach (var card in group)
            {
                var cardFx = card.GetFx();
                if (cardFx != null)
                {
                    cardFx.HideFx(GroupFxKey);
                }
            }
        }

        public int testCombIndex;

        [ClickMe]
        private void ShowGroupWithChildren()
        {
            var cards = transform.GetComponentsInChildren<ICardObject>();
            // Random.Range with int bounds excludes the upper bound, so the test layer is 0 to
            // 255.
            var groupLayer = Random.Range(0, 256);
            // testCombIndex must be a valid index into _combConfigs.
            ShowGroupFx(cards, groupLayer, _combConfigs[testCombIndex]);
        }
        
        [ClickMe]
        private void HideGroup()
        {
            HideGroupFx(transform.GetComponentsInChildren<ICardObject>());
        }
    }
}
