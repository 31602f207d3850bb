/*
 * Shows a focus event only when its effect level marks it as strong. It sets the title and
 * content, wires an optional close button and scales up the buttons root. The view hides once the
 * duration passes or once the close button cancels the wait. FocusEventViewModel carries the data
 * and derives EffectType from EffectLevel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cheers;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.ServerEvent.View.FocusEvent
{
    public class FocusEventViewModel
    {
        public class ButtonModel
        {
            public string Title;
            public Action OnClick;
            public bool   AutoCloseEventWhenClick = true;
        }

        public string        Title;
        public string        Content;
        public bool          Closeable;
        public Action        OnClickClose;
        public int           DurationMs;
        public ButtonModel[] ButtonModels;
        public int           EffectLevel;

        /// <summary>
        /// Levels below 5 map to Default, so 4 gives Default and 5 or higher gives Strong.
        /// </summary>
        public EffectType EffectType => EffectLevel < 5 ? EffectType.Default : EffectType.Strong;
    }

    public class StrongFocusEventView : ModelingView<FocusEventViewModel>
    {
        [SerializeField] UnityEngine.UI.Text  txtTitle;
        [SerializeField] UnityEngine.UI.Text  txtContent;
        [SerializeField] Transform     tfButtonsRoot;
        [SerializeField] FlagView      viewBtnClose;
        [SerializeField] float         animSec = 0.5f;

        CancellationTokenSource closeCancellationTokenSource;

        public override async Task UpdateView(FocusEventViewModel model)
        {
            if (model.EffectType != EffectType.Strong) {
                return;
            }

            // The close listener reads this field when it is clicked, so it cancels the wait of
            // the most recent show.
            closeCancellationTokenSource = new CancellationTokenSource();
            gameObject.SetActive(true);
            txtTitle.text   = model.Title;
            txtContent.text = model.Content;

            viewBtnClose.Show(model.Closeable).SetSingleListener(() => {
                closeCancellationTokenSource.Cancel();
                model.OnClickClose?.Invoke();
            });

            tfButtonsRoot.localScale = Vector3.zero;
            tfButtonsRoot.DOScale(Vector3.one, animSec);
            // DurationMs is converted to seconds, so 2500 waits 2.5 s; cancelling the token ends
            // the wait early, and Hide still runs.
            await new InterruptibleWaitForSeconds(model.DurationMs / 1000f, closeCancellationTokenSource.Token);

            Hide();
        }

        void Hide()
        {
            gameObject.SetActive(false);
        }

        [ClickMe]
        void Test() { }
    }
}
