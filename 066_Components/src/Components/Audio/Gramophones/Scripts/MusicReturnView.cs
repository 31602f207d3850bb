/*
 * Shows or hides a close button. Tapping it reports MusicBoxClickReturn through GA, then calls the
 * optional OnClose from the latest model.
 */
using UnityEngine;
using System;
using Components.UI;
using System.Threading.Tasks;

namespace Components.Audio.Gramophones.Scripts
{
    public class MusicReturnView:ModelingView<MusicReturnView.Model>
    {
        public struct Model
        {
            public bool IsShow;
            public Action OnClose;
        }

        [SerializeField] private FlagView vClose;

        public override Task UpdateView(Model model)
        {
            vClose.Show(model.IsShow)
                .SetSingleListener(() =>
                {
                    GA.Report(GADesigns.MusicBoxClickReturn);
                    model.OnClose?.Invoke();
                });

            return Task.CompletedTask;
        }
    }
}
