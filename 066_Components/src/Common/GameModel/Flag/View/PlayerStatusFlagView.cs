/*
 * Shows each player's status badge from a Clojure map in PlayerStatusFlag.data. The :active key,
 * read with a default of true, gates the rest: when it is false, all three maps are null, so every
 * seat is sent an empty status and its badge is hidden. Otherwise the :offline, :managed and
 * :timeout maps are each looked up by data seat index, and the entry's offline?, managed? or
 * timeout? flag is read with a default of false. Offline wins over managed, which wins over
 * timeout. The resulting status goes to the item at the view seat from RoomDataAdapter.
 */
using UnityEngine;
using Components;
using Components.UI.PlayerInfo.Common;
using Components.PlayerInfo;
using Nornerio.ClojureTool;

namespace Common.GameModel.Flag.View
{
    public class PlayerStatusFlagView : ModelingViewInTime<PlayerStatusFlag>, IPlayerInfoSubView
    {
        PlayerStatusFlagViewItem[] items;
        int playerCount;
        bool initialized;

        public void Init(Transform trans, int playerCount)
        {
            this.playerCount = playerCount;
            items = new PlayerStatusFlagViewItem[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                // A child without PlayerPanelIndex or a status item leaves its slot null, which
                // UpdateModel skips with ?.
                var panelIndex = trans.GetChild(i).GetComponent<PlayerPanelIndex>();
                if (panelIndex != null && panelIndex.playerStatusFlagViewItem != null)
                {
                    items[i] = panelIndex.playerStatusFlagViewItem.GetComponent<PlayerStatusFlagViewItem>();
                }
            }
            initialized = true;
        }

        protected override void UpdateModel(PlayerStatusFlag model, ref float timeTaken)
        {
            // Models that arrive before Init are dropped, not queued.
            if (!initialized)
            {
                return;
            }

            bool active = Nornerio.ClojureTool.ClojureObjectConverter.CastBool(Nornerio.ClojureTool.ClojureObjectConverter.Get(model.data, KeyActive), true);
            var offlineMap = active ? Nornerio.ClojureTool.ClojureObjectConverter.CastMap(Nornerio.ClojureTool.ClojureObjectConverter.Get(model.data, KeyOffline)) : null;
            var managedMap = active ? Nornerio.ClojureTool.ClojureObjectConverter.CastMap(Nornerio.ClojureTool.ClojureObjectConverter.Get(model.data, KeyManaged)) : null;
            var timeoutMap = active ? Nornerio.ClojureTool.ClojureObjectConverter.CastMap(Nornerio.ClojureTool.ClojureObjectConverter.Get(model.data, KeyTimeout)) : null;

            // Loops over data seat indices 0 to playerCount-1, using each index as an integer key
            // into the maps.
            for (int i = 0; i < playerCount; i++)
            {
                bool isOffline = Nornerio.ClojureTool.ClojureObjectConverter.CastBool(
                    offlineMap == null ? null : Nornerio.ClojureTool.ClojureObjectConverter.Get(Nornerio.ClojureTool.ClojureObjectConverter.Get(offlineMap, i), KeyOfflineQ),
                    false);
                bool isManaged = Nornerio.ClojureTool.ClojureObjectConverter.CastBool(
                    managedMap == null ? null : Nornerio.ClojureTool.ClojureObjectConverter.Get(Nornerio.ClojureTool.ClojureObjectConverter.Get(managedMap, i), KeyManagedQ),
                    false);
                bool isTimeout = Nornerio.ClojureTool.ClojureObjectConverter.CastBool(
                    timeoutMap == null ? null : Nornerio.ClojureTool.ClojureObjectConverter.Get(Nornerio.ClojureTool.ClojureObjectConverter.Get(timeoutMap, i), KeyTimeoutQ),
                    false);

                // Example: offline? false, managed? true and timeout? true give "managed".
                string status = isOffline ? "offline" : (isManaged ? "managed" : (isTimeout ? "timeout" : ""));
                int viewSeat = RoomDataAdapter.GetViewSeatIndex(i);
                // View seats outside 0 to playerCount-1 are skipped.
                if (viewSeat >= 0 && viewSeat < playerCount)
                {
                    items[viewSeat]?.Show(status);
                }
            }
        }

        /// <summary>
        /// Keywords are built once and shared by all instances.
        /// </summary>
        private static readonly clojure.lang.Keyword KeyActive = Nornerio.ClojureTool.Clj.Keyword("active");
        private static readonly clojure.lang.Keyword KeyOffline = Nornerio.ClojureTool.Clj.Keyword("offline");
        private static readonly clojure.lang.Keyword KeyManaged = Nornerio.ClojureTool.Clj.Keyword("managed");
        private static readonly clojure.lang.Keyword KeyTimeout = Nornerio.ClojureTool.Clj.Keyword("timeout");
        private static readonly clojure.lang.Keyword KeyOfflineQ = Nornerio.ClojureTool.Clj.Keyword("offline?");
        private static readonly clojure.lang.Keyword KeyManagedQ = Nornerio.ClojureTool.Clj.Keyword("managed?");
        private static readonly clojure.lang.Keyword KeyTimeoutQ = Nornerio.ClojureTool.Clj.Keyword("timeout?");
    }
}
