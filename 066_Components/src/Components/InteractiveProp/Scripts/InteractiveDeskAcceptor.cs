/*
 * Shows the accept and refuse prompt for an incoming prop, with an optional timer that hides it on
 * its own. Every tween here uses the view itself as its DOTween id, so each update or hide cancels
 * the previous timer before anything new starts.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using DG.Tweening;
using UnityEngine;

namespace Components.InteractiveProp.Scripts
{
    public class InteractiveDeskAcceptor : ModelingView<InteractiveDeskAcceptor.Model>
    {
        [SerializeField] private FlagView _btnAgree;
        [SerializeField] private FlagView _btnDisagree;

        public override Task UpdateView(Model model)
        {
            // Kills any timer left from an earlier prompt so it cannot hide this one.
            DOTween.Kill(this);
            if (!model.isShow)
            {
                Hide();
                return Task.CompletedTask;
            }

            gameObject.SetActive(true);
            // 计时
            if (model.durationMs > 0)
            {
                // durationMs is in milliseconds, so 5000 hides the prompt after 5 s; 0 or less
                // leaves it open until a button is pressed.
                DOTween.Sequence().AppendInterval(model.durationMs / 1000f).AppendCallback(Hide).SetId(this);
            }

            _btnAgree.txtInfo.gameObject.SetActive(string.IsNullOrEmpty(model.agreeText));
            // Hide runs before the callback, so the prompt is already closed and its timer killed
            // when the action opens.
            _btnAgree.Show(model.agreeText).SetSingleListener(() =>
            {
                Hide();
                model.onClickAgree();
            });
            _btnDisagree.txtInfo.gameObject.SetActive(string.IsNullOrEmpty(model.disagreeText));
            _btnDisagree.Show(model.disagreeText).SetSingleListener(() =>
            {
                Hide();
                model.onClickDisagree();
            });
            return Task.CompletedTask;
        }

        private void Hide()
        {
            DOTween.Kill(this);
            gameObject.SetActive(false);
        }

        public class Model
        {
            public string agreeText;
            public string disagreeText;
            public Action onClickAgree;
            public Action onClickDisagree;
            public long durationMs;
            public bool isShow;
        }
    }
}
