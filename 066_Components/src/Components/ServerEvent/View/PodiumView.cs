/*
 * Displays a timed podium panel for a direct event: a title, a message, a close button, one button
 * per model button, and a prop object with its name for each seed. UpdateView rebuilds this
 * content, waits for the display time plus the closing time, and then closes the panel itself. It
 * skips that close if a close has already happened or a newer UpdateView has started. Close runs
 * the finish callback, fires the animator's close trigger and hides the object after closeSeconds,
 * through a tween keyed to this view.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.CoreData.Prop;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;
using Components.Prop;
using Nornerio.CoreData;

namespace Components.ServerEvent.View
{
    public class PodiumView : ModelingView<PodiumView.Model>
    {
        [Serializable]
        public class Model : DirectEventViewModel
        {
            public PropertySeed[] seeds;
        }

        [SerializeField] private Text vMainTitleText;
        [SerializeField] private Text vMessage;
        [SerializeField] private Components.UI.FlagView vClose;
        [SerializeField] private Components.UI.FlagView btnPrefab;
        [SerializeField] private Transform btnRoot;
        [SerializeField] Transform[] propTRs;
        [SerializeField] Text[] propTexts;
        [SerializeField] private float defaultSeconds;
        [SerializeField] private float closeSeconds = 0.75f;
        [SerializeField] private Animator animator;

        [SerializeField] private PropAndRewardObjectConfig _apprConfig;
        private const string DefaultPropName = "";

        private readonly List<GameObject> _btnGOs = new List<GameObject>();
        private readonly List<GameObject> _seedGOs = new List<GameObject>();
        /// <summary>
        /// Each UpdateView and each Close increments this; a pending auto-close runs only if the
        /// value still equals the one it captured.
        /// </summary>
        private int _closeToken;

        public override async Task UpdateView(Model model)
        {
            DOTween.Kill(this);
            vMainTitleText.text = model.Title;
            vMessage.text = model.Message;
            vClose.Show(model.Closeable).SetSingleListener(()=>
            {
                model.OnClickClose?.Invoke();
                Close(model);
            });
            // The content the previous call created is destroyed before new buttons and props are
            // built, so content from earlier models does not pile up.
            CleanUp();
            if (model.Buttons.SafeLength() > 0)
            {
                foreach (var btnModel in model.Buttons)
                {
                    var btn = Instantiate(btnPrefab, btnRoot);
                    btn.Show(btnModel.Title).SetSingleListener(() =>
                    {
                        btnModel.OnClick.Invoke();
                        if (btnModel.AutoCloseEventWhenClick)
                        {
                            Close(model);
                        }
                    });
                    _btnGOs.Add(btn.gameObject);
                }
            }

            if (model.seeds != null)
            {
                // Seeds beyond the number of prop anchors are skipped, e.g. five seeds and three
                // anchors give three props; propTexts is indexed alongside and must have an entry
                // for each anchor used.
                for (var i = 0; i < propTRs.Length && i < model.seeds.Length; i++)
                {
                    var prop = _apprConfig.CreateProp(model.seeds[i], propTRs[i]);
                    _seedGOs.Add(prop.gameObject);
                    propTexts[i].text = model.seeds[i].name;
                }
            }

            // DurationMs is in milliseconds: 2500 gives 2.5 seconds, and zero or a negative value
            // falls back to defaultSeconds.
            var showTotalSeconds = model.DurationMs > 0 ? (float) model.DurationMs / 1000 : defaultSeconds;
            gameObject.SetActive(true);
            var token = ++_closeToken;
            // With 2.5 display seconds and the default closeSeconds of 0.75, this waits 3.25
            // seconds.
            await new WaitForSeconds(showTotalSeconds + closeSeconds).GetAwaiter();
            // A click-triggered Close or a newer UpdateView has changed the token, so this stale
            // wait does nothing.
            if (token == _closeToken)
                Close(model);
        }

        private void CleanUp()
        {
            foreach (var go in _btnGOs)
                Destroy(go);
            _btnGOs.Clear();
            foreach (var go in _seedGOs)
                Destroy(go);
            _seedGOs.Clear();
            foreach (var text in propTexts)
                text.text = DefaultPropName;
        }

        private void Close(DirectEventViewModel model)
        {
            DOTween.Kill(this);
            // This invalidates the pending auto-close from UpdateView, so OnFinish is not reported
            // a second time for the same showing.
            _closeToken++;
            model.OnFinish?.Invoke();
            // Setting onKill to Hide keeps the object hidden even if a later Kill on this id cuts
            // the sequence short.
            DOTween.Sequence()
                .AppendCallback(() => animator.SetTrigger("close"))
                .SetId(this)
                .AppendInterval(closeSeconds)
                .AppendCallback(Hide)
                .onKill = Hide;
        }

        private void Hide() => gameObject.SetActive(false);
    }
}
