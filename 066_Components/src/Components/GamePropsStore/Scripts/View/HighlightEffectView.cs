/*
 * Turns a highlight effect object on for a limited time in response to Model updates, reacting
 * only to models whose Type matches the type set in the Inspector. RefreshTableHighlight works
 * from a set of user items: it finds the longest remaining highlight time among table-related
 * items and publishes it as a Table model through App.viewModelPubsub. Each view holds one timer
 * subscription, which is replaced on every matching update and disposed on destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.Bamboo;
using Nornerio.CoreData;
using Nornerio.CoreData.StoredItem;
using UniRx;
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View
{
    public class HighlightEffectView : ModelingView<HighlightEffectView.Model>
    {
        public enum EffectType
        {
            None,
            Table,
            Character,
        }

        public class Model
        {
            public EffectType Type;
            public long Duration;
        }

        [SerializeField]
        private EffectType type;

        [SerializeField]
        private GameObject effectGo;

        private IDisposable _disposable;

        /// <summary>
        /// Seed types that count as table items; only these can drive the table highlight.
        /// </summary>
        private static readonly StoredItemType[] TableTypes =
        {
            StoredItemType.tableTopMat,
            StoredItemType.tableTopImg,
            StoredItemType.tableEdgeMat,
            StoredItemType.tableEdgeImg,
            StoredItemType.tableAtmosphere,
        };

        public override Task UpdateView(Model model)
        {
            if (model.Type != type)
                return Task.CompletedTask;

            // A zero or negative duration hides the effect. The previous timer is disposed in
            // either case, so an older, shorter timer cannot hide a highlight that was just
            // extended.
            effectGo.SetActive(model.Duration > 0);

            _disposable?.Dispose();
            if (model.Duration > 0)
            {
                _disposable = UniRx.Observable.Timer(TimeSpan.FromMilliseconds(model.Duration))
                    .Subscribe(_ => { effectGo.SetActive(false); });
            }

            return Task.CompletedTask;
        }

        public static void RefreshTableHighlight(IEnumerable<UserItem> items)
        {
            // Keeps only non-null items whose seed is an AUserItemSeed of a table type; the cast
            // inside the Max below relies on this filter.
            items = items.Where(i => i?.Seed is Nornerio.CoreData.StoredItem.UserItemSeed.AUserItemSeed && TableTypes.Contains(i.Seed.Type));
            var userItems = items as UserItem[] ?? items.ToArray();
            // An empty filtered set publishes nothing, so any current highlight is left as it is.
            if (!userItems.Any())
                return;
            // Remaining time per item is its HighlightDurationMs minus the current epoch time less
            // CreatedMs, clamped at zero. For example, a 5000 ms highlight created 2000 ms ago
            // leaves 3000. The largest remainder is published, and 0 turns the effect off.
            var maxDurationMills = userItems.Max(item =>
                Math.Max(0, ((Nornerio.CoreData.StoredItem.UserItemSeed.AUserItemSeed) item.Seed).HighlightDurationMs -
                            (EpochTime.ToEpochTime(DateTime.Now) - item.CreatedMs)));
            App.viewModelPubsub.Publish(new Model()
            {
                Type = EffectType.Table,
                Duration = maxDurationMills
            });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _disposable?.Dispose();
        }
    }
}
