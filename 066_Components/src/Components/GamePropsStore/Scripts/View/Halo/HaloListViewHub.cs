/*
 * Routes halo list models to the player-info sub view at the model's index, and shows a halo
 * effect on a chosen seat's view. Whichever instance runs Awake last becomes the static Instance
 * that other code reaches it through.
 */
using System.Threading.Tasks;
using Common.GameModel;
using Components.Prop.View;
using Components.ServerEvent;
using Components.UI.PlayerInfo.Common;
using GameBase;
using GameBase.Http;
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View.Halo
{
    public class HaloListViewHub : PlayerInfosSubView<HaloListView, HaloListModel>
    {
        public static HaloListViewHub Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// A missing view is logged and the task still completes normally, so awaiting callers do
        /// not fault.
        /// </summary>
        public override Task UpdateView(HaloListModel model)
        {
            var view = GetViewByIndex(model.index);
            if (view == null)
            {
                DebugWrapper.LogError($"UpdateView Error: view is null! index:{model.index}");
                return Task.CompletedTask;
            }
            view.UpdateModel(model);
            return Task.CompletedTask;
        }

        internal Transform ShowHaloEffect(int index, string haloId)
        {
            // Returns null when no view exists at that index, which leaves callers to handle the
            // missing effect.
            if (GetViewByIndex(index) == null) return null;
            
            return GetViewByIndex(index).ShowHaloEffect(haloId);
        }
    }
}
