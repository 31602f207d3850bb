/*
 * Switches GD card presentation at runtime from a map-shaped model. When the model's target
 * keyword is gd-view-switch, UpdateView applies the hand layout, the card-groups effect and the
 * card pool. It then sets the out and hand-show layouts for every player and optionally resets the
 * hand. Each step looks up a named component in the serialized components array. A missing name,
 * or one not matching a component of the needed type, leaves that part unchanged.
 */
using Components;
using Components.Card;
using System.Threading.Tasks;
using ChinesePokerAI;
using Cheers;
using Common;
using Nornerio.ClojureTool;
using AppIntegrated;
using UnityEngine;

namespace PokerGames.GD
{
    public class ViewCompSwitch : ModelingView<RawViewModel>
    {
        [SerializeField] CardManager cardManager;
        [SerializeField] HandCardFxUpdater handCardFxUpdater;
        [SerializeField] MonoBehaviour[] components;
        [SerializeField, TextArea(3, 10)] string testModelStr;

        public override Task UpdateView(RawViewModel model)
        {
            // Models for any other target are ignored.
            if (model.model.Get(Clj.Keyword("target")).CastKeyword().Name == "gd-view-switch")
            {
                SwitchHandCardLayout(model.model);
                SwitchCardGroupsEffect(model.model);
                SwitchCardPool(model.model);
                SwitchCardAreasLayout(model.model, "out-layout", CardAreaType.Out);
                SwitchCardAreasLayout(model.model, "hand-show-layout", CardAreaType.HandShow);
                // Runs after the layout switches, so a reset regroups the hand under the newly
                // assigned layout.
                ResetHandLayout(model.model);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the first entry whose object name matches and whose type is T. An entry with the
        /// right name but the wrong type is skipped and the search continues.
        /// </summary>
        T GetComponent<T>(string name) where T : Component
        {
            if (name == null)
            {
                return null;
            }

            foreach (var c in components)
            {
                if (c.name == name)
                {
                    if (c is T t)
                    {
                        return t;
                    }
                }
            }

            return null;
        }

        void SwitchHandCardLayout(object config)
        {
            var layoutName = config.Get(Clj.Keyword("hand-layout")).CastString();
            //手牌再排序
            ApplyCardLayout(layoutName, CardAreaType.Hand, 0);
        }

        void SwitchCardAreasLayout(object config, string key, CardAreaType areaType)
        {
            var layoutName = config.Get(Clj.Keyword(key)).CastString();
            // A null or empty name keeps the current layouts.
            if (layoutName != null && layoutName.Length > 0)
            {
                for (int i = 0; i < RoomDataAdapter.AllPlayers.Length; ++i)
                {
                    // GetCardArea may return null for an index; ApplyCardLayout then skips it.
                    ApplyCardLayout(layoutName, areaType, i);
                }
            }
        }

        void ApplyCardLayout(string layoutName, CardAreaType areaType, int index)
        {
            CardsLayout cardsLayout = GetComponent<CardsLayout>(layoutName);
            if (cardsLayout != null)
            {
                CardArea cardArea = cardManager.GetCardArea(areaType, index);
                if (cardArea != null)
                {
                    // The layout is assigned before ReSort so the resort uses it.
                    cardArea.safeLayout = cardsLayout;
                    cardArea.ReSort(true);
                }
            }
        }

        void SwitchCardGroupsEffect(object config)
        {
            var groupsViewName = config.Get(Clj.Keyword("card-groups")).CastString();
            CardGroupsView groupsView = GetComponent<CardGroupsView>(groupsViewName);
            if (groupsView != null)
            {
                // The effect updater is pointed at the new groups view before that view is
                // refreshed.
                handCardFxUpdater.SetCardGroupsView(groupsView);
                groupsView.UpdateView();
            }
        }

        void SwitchCardPool(object config)
        {
            var poolName = config.Get(Clj.Keyword("card-pool")).CastString();
            var comp = GetComponent<CardPoolComponent>(poolName);
            if (comp != null)
            {
                // Uses the CardManager singleton rather than the serialized cardManager field, and
                // does nothing when the singleton is absent.
                var cardManager = CardManager.Instance;
                if (cardManager != null)
                {
                    // The pool is emptied before the manager receives it.
                    comp.pool.Clear();
                    cardManager.SetCardPool(comp.pool, true);
                }
            }
        }

        void ResetHandLayout(object config)
        {
            //强制重置手牌基于重排的布局
            bool resetHandLayout = config.Get(Clj.Keyword("reset-hand-layout?")).CastBool();
            if (resetHandLayout)
            {
                CardArea cardArea = cardManager.GetCardArea(CardAreaType.Hand, 0);
                if (cardArea != null)
                {
                    // Only a layout with a non-null Valuer is reset: AutoGroup is switched on,
                    // then ReSort runs with it.
                    if (cardArea.safeLayout is CardsLayout { Valuer: { } valuer })
                    {
                        valuer.AutoGroup = true;
                        cardArea.ReSort(true);
                    }
                }
            }
        }

        /// <summary>
        /// Editor hook that parses testModelStr with Clj.Read and runs it through UpdateView; the
        /// returned task is not awaited.
        /// </summary>
        [ClickMe]
        void Test()
        {
            RawViewModel viewModel = new RawViewModel(Clj.Read(testModelStr));
            UpdateView(viewModel);
        }
    }
}
