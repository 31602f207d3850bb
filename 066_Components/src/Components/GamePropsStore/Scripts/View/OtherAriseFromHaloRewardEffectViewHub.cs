/*
 * Spawns an OtherAriseFromHaloRewardEffectView over another player's halo when that player uses a
 * prop whose effect mode matches this hub's mode. It handles two model types: seat models, of
 * which only the latest is kept, and prop-use models, which are filtered by mode and then shown.
 * Each effect is created under the halo root that halosOverTableHub gives for the player's index.
 * It is awaited to completion and destroyed afterwards, even if it throws.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.Bamboo;
using Components.GamePropsStore.Scripts.View.Halo;
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View
{
    /// <summary>
    /// 其他人居然具头顶光环获得道具效果
    /// </summary>
    public class OtherAriseFromHaloRewardEffectViewHub : ModelingViewInTime<PlayerInfo.PlayerSeatModel,
        ServerEvent.OtherPlayerUsePropViewModel>
    {
        [SerializeField]
        private ServerEvent.OtherPropEffectMode mode;

        [SerializeField]
        private OtherAriseFromHaloRewardEffectView viewPrefab;

        [SerializeField]
        private HalosOverTableHub halosOverTableHub;
        
        /// <summary>
        /// Null until the first seat model arrives; effects requested before then are dropped in
        /// ShowView.
        /// </summary>
        private PlayerInfo.PlayerSeatModel? _playerSeatModel = null;

        [SerializeField]
        private ServerEvent.OtherPlayerUsePropViewModel testOtherPlayerUsePropViewModel;
        
        protected override void UpdateModel(PlayerInfo.PlayerSeatModel model, ref float timeTaken)
        {
            _playerSeatModel = model;
        }

        protected override void UpdateModel(ServerEvent.OtherPlayerUsePropViewModel model, ref float timeTaken)
        {
            if (ServerEvent.ExtendOtherPropEffectMode.GetOtherPropEffectMode(model.model.Property) != mode)
                return;

            // Not awaited, so several effects may play at once and the report is sent as soon as
            // playback starts.
            ShowView(model);
            App.uniReport.Report(new[] { "OtherAriseFromHaloRewardEffect", mode.ToString() });
        }

        private async Task ShowView(ServerEvent.OtherPlayerUsePropViewModel model)
        {
            if (!_playerSeatModel.HasValue)
                return;
            var transform = halosOverTableHub.GetHaloAttachRoot(_playerSeatModel.Value, model.index);
            var view = Instantiate(viewPrefab, transform);
            try
            {
                await view.UpdateView(model);
            }
            finally
            {
                Destroy(view.gameObject);
            }
        }
        
        [Cheers.ClickMe]
        void Test()
        {
            // Test helper: picks a random prop seed, sets its effectLevel to a value tied to this
            // hub's mode, and passes the stored test model, now carrying that seed, to
            // UpdateModel.
            IEnumerable<Nornerio.CoreData.Prop.PropertySeed> propertySeeds = App.database.PropServices.Default.Database.Seeds.Values;
            var ps = propertySeeds.ElementAt(Random.Range(0, propertySeeds.Count()));
            ps.effectLevel = mode == ServerEvent.OtherPropEffectMode.AriseFromHalo ? 14 :
                mode == ServerEvent.OtherPropEffectMode.NegativeAriseFromHalo ? -11 : 0;

            testOtherPlayerUsePropViewModel.model.Property = ps;
            UpdateModel(testOtherPlayerUsePropViewModel);
        }
    }
}
