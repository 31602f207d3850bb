/*
 * Shows the VS object for showTime seconds and makes the caller wait that long.
 */
using System;
using System.Threading.Tasks;
using Components;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZalnoRa;

namespace PokerGames.BT.Script
{
    public class VSView : ModelingView<VSView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool show;
        }

        [SerializeField]
        private float showTime = 2f;

        public override async Task UpdateView(Model model)
        {
            this.gameObject.SetActive(model.show);
            if (model.show)
            {
                // Replaces any pending hide from an earlier show, so the new show gets its full
                // showTime.
                DOTween.Kill(this);
                DOTween.Sequence().SetId(this)
                    .AppendInterval(showTime)
                    .AppendCallback(() =>
                    {
                        this.gameObject.SetActive(false);
                    });
            }
            // Runs on both branches, so the task takes showTime to complete even when the object
            // is being hidden.
            await Task.Delay(TimeSpan.FromSeconds(showTime));
        }
    }
}
