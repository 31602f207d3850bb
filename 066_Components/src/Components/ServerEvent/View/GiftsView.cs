/*
 * Shows a gift popup with a title, a message, an optional close control, a row of buttons and one
 * prop per filled slot, then closes it after a timed wait. UpdateView rebuilds the content on each
 * call and tags the call with an increasing show id. Close bumps that id, reports finish, and
 * plays a close animation before hiding. Every DOTween sequence uses this view as its id, so a
 * later UpdateView or Close kills the pending hide first.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.UI;
using Components.Prop;
using Components.UI;
using System.Threading.Tasks;
using DG.Tweening;
using ViewComponents.Async;

namespace Components.ServerEvent.View
{
    public class GiftsView : ModelingView<GiftsView.Model>
    {
        [Serializable]
        public new class Model : DirectEventViewModel
        {
            public PropertySeed[] seeds;
        }
        
        [SerializeField] 
        private Text vMainTitleText;
        
        [SerializeField] 
        private Text vMessage;
        
        [SerializeField] 
        private FlagView vClose;
        
        [SerializeField]
        private FlagView btnPrefab;
        
        [SerializeField]
        private Transform btnRoot;
        
        [SerializeField]
        private Transform[] propTRs;

        [SerializeField]
        private Text[] propTexts;

        [SerializeField]
        private float defaultSeconds;
        
        [SerializeField]
        private float closeSeconds = 0.75f;
        
        [SerializeField]
        private Animator animator;

        [SerializeField]
        private PropAndRewardObjectConfig _apprConfig;
        
        private const string DefaultPropName = "";
        private List<GameObject> _btnGOs = new List<GameObject>();
        /// <summary>
        /// Increased by every UpdateView and every Close; a waiting UpdateView compares its own
        /// copy against it.
        /// </summary>
        private int _showId;
        
        
        public override async Task UpdateView(Model model)
        {
            // Killing the previous close sequence fires its onKill, which hides the object. That
            // is why the object is activated again only further down.
            DOTween.Kill( this );
            var showId = ++_showId;
            vMainTitleText.text = model.Title;
            vMessage.text = model.Message;
            vClose.Show(model.Closeable).SetSingleListener(() =>
            {
                model.OnClickClose?.Invoke();
                Close( model );
            });

            CleanUp();
            
            if (model.Buttons.SafeLength() > 0)
            {
                foreach (var btnModel in model.Buttons)
                {
                    var btn = Instantiate(btnPrefab, btnRoot);
                    btn.Show(btnModel.Title, false).SetSingleListener(() =>
                    {
                        btnModel.OnClick();
                        if (btnModel.AutoCloseEventWhenClick)
                        {
                            Close(model);
                        }
                    });
                    _btnGOs.Add(btn.gameObject);
                }
            }

            // Slots are filled up to the shorter of propTRs and seeds. With null seeds the lifted
            // comparison is false, so no prop is made. propTexts needs an entry for every slot
            // used.
            for ( int i = 0; i < propTRs.Length && i < model.seeds?.Length; i++ )
            {
                var temPro = _apprConfig.CreateProp(model.seeds[i], propTRs[i], false);
                _seedGOs.Add(temPro.gameObject);

                propTexts[i].text = model.seeds[i].name;
            }

            // DurationMs is in milliseconds, so 3000 gives 3 seconds, and zero or less falls back
            // to defaultSeconds. The wait adds closeSeconds: 3 + 0.75 = 3.75 seconds.
            var awaitTime = model.DurationMs > 0 ? model.DurationMs / 1000f : defaultSeconds;

            gameObject.SetActive(true);

            await new WaitForSeconds(awaitTime + closeSeconds);

            // After the wait this close runs only if this call is still the one shown and the view
            // was not already closed by a button or the close control.
            if (showId == _showId)
                Close( model );
        }
        private void CleanUp()
        {
            foreach (var go in _btnGOs)
            {
                Destroy(go);
            }

            foreach (var go in _seedGOs)
            {
                Destroy(go);
            }

            foreach (var txt in propTexts)
            {
                txt.text = "";
            }
        }
        
        private List<GameObject> _seedGOs = new List<GameObject>();
        private void Close(DirectEventViewModel model)
        {
            // Killing without completing still fires the old sequence's onKill. Bumping the id
            // invalidates the copy held by any pending UpdateView.
            DOTween.Kill(this, false);
            _showId++;
            model.OnFinish?.Invoke();
            // The close trigger plays, then Hide runs after closeSeconds. onKill is also Hide, so
            // a sequence killed early still leaves the object hidden.
            DOTween.Sequence()
                .SetId(this)
                .AppendCallback(() => animator.SetTrigger("close"))
                .AppendInterval(closeSeconds)
                .AppendCallback(Hide)
                .onKill = Hide;
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
