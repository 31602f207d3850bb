/*
 * Places one halo view per seat around a table and fills each one with a player's halos. A seat
 * model must arrive first: it rebuilds the halo views and the seat-to-angle table. Each player
 * model then picks its halo view by index and attaches it to the root transform whose configured
 * angle matches that seat's angle. Views are rebuilt only when the seat model changes.
 */
using System;
using System.Linq;
using Common.GameModel;
using Components.Prop.View;
using Components.GamePropsStore.Scripts.Ctrler;
using Components.PlayerInfo;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Components.GamePropsStore.Scripts.View.Halo
{
    public class HalosOverTableHub : ModelingViewInTime<PlayerSeatModel, PlayerModel>
    {
        [SerializeField] HaloMultiView haloPrefab;
        [SerializeField] PlayerSeatsConfig config;
        [SerializeField] TransformConfig[] rootCfgs;

        [SerializeField] bool isTable;

        /// <summary>
        /// Maps a seat index to an angle from the config. Every angle must have a matching
        /// TransformConfig, or the First lookups below throw.
        /// </summary>
        int[] _angleIdxLookupTable;
        HaloMultiView[] _halos;
        /// <summary>
        /// Nullable, so the first seat model always builds the views.
        /// </summary>
        PlayerSeatModel? _playerSeatModel;

        protected override void UpdateModel(PlayerSeatModel model, ref float timeTaken)
        {
            if (_playerSeatModel != null)
            {
                // An equal seat model keeps the existing halos rather than destroying and
                // recreating them.
                if (model.Equals(_playerSeatModel))
                {
                    return;
                }
                // Old halo objects are destroyed before the arrays are replaced, so none are left
                // behind under this transform.
                for (int i = 0; i < _halos?.Length; ++i)
                {
                    Destroy(_halos[i].gameObject);
                }
            }

            _playerSeatModel = model;
            _angleIdxLookupTable = config.GetAngleSeats(model);
            _halos = new HaloMultiView[model.playerCount];
            for (int i = 0; i < _halos.Length; ++i)
            {
                _halos[i] = Instantiate(haloPrefab, transform);
                _halos[i].isTable = isTable;
            }
        }

        protected override void UpdateModel(PlayerModel model, ref float timeTaken)
        {
            int viewIdx = model.index;
            // An index of -1 is skipped silently.
            if (viewIdx == - 1) { return; }
            // An out-of-range index is reported as a statistics event with both array lengths,
            // then ignored.
            if (!_halos.IsValidIdx(viewIdx)
                || !_angleIdxLookupTable.IsValidIdx(viewIdx))
            {
                App.uniReport.ReportStatisticsEvent("HalosOverTable", "InvalidIndex", 
                    $"index={viewIdx}",
                    $"halos.count={_halos?.Length ?? 0}", 
                    $"angleIdx.count={_angleIdxLookupTable?.Length ?? 0}"
                );
                return;
            }
            // A player who has quit gets an empty list with isShow false. This hides that seat's
            // halos but keeps its view.
            var haloList = model.status != PlayerModel.Status.Quitted ? HaloController.BuildHaloList(model.info.UserInfo) : 
                new HaloListModel() { isShow = false };
            haloList.isTable = isTable;
            _halos?[viewIdx]?.UpdateHalos(haloList, rootCfgs.First(c => c.Angle == _angleIdxLookupTable[viewIdx]).Transform);
        }

        public Transform GetHaloAttachRoot(PlayerSeatModel seatModel, int seatType)
        {
            // seatType is used as a seat index into the angle table, so it must be within the
            // player count of seatModel.
            var angle = config.GetAngleSeats(seatModel)[seatType];
            return rootCfgs.First(c => c.Angle == angle).Transform;
        }

        [Serializable]
        public struct TransformConfig
        {
            public int Angle;
            public Transform Transform;
        }
    }
}
