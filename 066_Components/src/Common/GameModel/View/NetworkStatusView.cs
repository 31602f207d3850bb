/*
 * Shows or hides a network status tip, optionally hiding it again after a delay.
 */
using System.Threading.Tasks;
using Components;
using Components.UI;
using DG.Tweening;
using GameBase;
using UnityEngine;

namespace Common.GameModel.View
{
    public class NetworkStatusView : ModelingView<NetworkStatusView.Model>
    {
        public class Model
        {
            public string Tip;
            public bool Show;
            public long AutoHideMs;
        }
        
        #region Editor
        [SerializeField] private FlagView view;
        #endregion

        public override Task UpdateView(Model model)
        {
            // Cancels an earlier auto-hide; killing it also runs its onKill and hides the view,
            // which the next line overrides.
            DOTween.Kill(this);
            view.Show(model.Show)
                .Show(model.Tip);
            
            if (model.AutoHideMs > 0)
            {
                // A sequence holding only an interval, so AutoHideMs 3000 waits 3 seconds; when it
                // finishes and is auto-killed, onKill hides the view.
                DOTween.Sequence()
                    .SetId(this)
                    .AppendInterval(model.AutoHideMs / 1000f)
                    .onKill += () =>
                    {
                        view.Show(false);
                    };
            }

            return Task.CompletedTask;
        }
    }
}
