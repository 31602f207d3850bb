/*
 * Shows one text in two Text fields and can hide itself after a delay. Each update kills any
 * sequence tied to this view, applies visibility and text, and, when autoHide is positive, starts
 * a timed sequence whose kill callback deactivates the object.
 */
using System;
using System.Threading.Tasks;
using Components;
using DG.Tweening;
using UnityEngine;
using Cheers;
using UnityEngine.UI;

namespace PokerGames.GD
{
    public class TaxView : ModelingView<TaxView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool show;
            public string text;
            //单位秒，0为不会自动消失
            public float autoHide;
        }

        public Text text;
        public Text textTips;

        [TestModel("")] public Model test;

        public override Task UpdateView(Model model)
        {
            // Killing an old sequence fires its onKill, which deactivates the object, so this must
            // run before SetActive applies model.show.
            DOTween.Kill(this, false);
            this.gameObject.SetActive(model.show);
            this.text.text = model.text;
            this.textTips.text = model.text;

            if (model.autoHide > 0)
            {
                // onKill also runs when the interval completes and the sequence is auto-killed,
                // which hides the view after autoHide seconds.
                DOTween.Sequence().SetId(this).AppendInterval(model.autoHide).onKill = () =>
                    this.gameObject.SetActive(false);
            }

            return Task.CompletedTask;
        }
    }
}
