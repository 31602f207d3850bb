/*
 * Applies queued card-pool messages to a SmallCardPool. Set replaces the shown cards, Add appends
 * to them, and history messages are applied without animation.
 */
namespace SDH.View
{
    using UnityEngine;
    using UnityEngine.Events;
    using System;
    using ChinesePokerAI;
    using GameBase;
    using Components;
    using Cheers;

    public class ScoredCardPoolView : ModelingViewInTime<ScoredCardPoolView.Model>
    {
        [SerializeField] private SmallCardPool _pool;

        [TestModel("Set")]
        public Model testSetModel;
        [TestModel("Add")]
        public Model testAddModel;
        [TestModel("Clear")]
        public Model testClearModel;

        /// <summary>
        /// isHistory is negated into playAnim, so replays snap into place. Any other action is
        /// ignored, and timeTaken is never changed.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            switch (model.action)
            {
                case Model.Action.Set:
                    _pool.SetCards(model.cards, !model.isHistory);
                    break;
                case Model.Action.Add:
                    _pool.AddCards(model.cards, !model.isHistory);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Inspector button that empties the pool directly, bypassing the model.
        /// </summary>
        [ClickMe]
        private void Clear()
        {
            _pool.Clear();
        }

        [Serializable]
        [EventQueueMessage("", "game.sdh.view")]
        public class Model
        {
            public Action action;
            public TCardNo [] cards;
            public bool isHistory;

            /// <summary>
            /// Only Set and Add exist, so clearing never goes through a model.
            /// </summary>
            public enum Action
            {
                Set,
                Add,
            }
        }
    }
}
