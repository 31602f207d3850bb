/*
 * Shows a form for a direct event, with one text input per server input item plus buttons, and
 * sends the entered values to the server when asked to submit. An UpdateView with submit false
 * stores the model, rebuilds the form and waits until Close completes the showing task. An
 * UpdateView with submit true builds an EDN key/value list from the current inputs and sends it as
 * an event. Every input change re-validates all inputs and enables the submit-hyperlink buttons
 * only when every input passes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using JetBrains.Annotations;
using GameBase.Http;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;
using Components.UI;
using Components.Audio;
using Nornerio.CoreData;
using DG.Tweening;
using Zalnotia;
using System.Collections.Generic;

namespace Components.ServerEvent.View
{
    public class TextInputView : ModelingView<TextInputView.Model>
    {
        [System.Serializable]
        public class Model : DirectEventViewModel
        {
            public ServerInputItem[] inputs;
            public bool submit;
        }

        [SerializeField]
        Text vMainTitleText;
        [SerializeField]
        Components.UI.FlagView vClose;
        [SerializeField] 
        Components.UI.FlagView btnPrefab;
        [SerializeField] 
        Transform btnRoot;
        [SerializeField]
        TextViewInputView inputPrefab;
        [SerializeField]
        Transform inputRoot;
        [SerializeField] 
        float closeSeconds = 0.75f;
        [SerializeField] 
        Animator animator;

        Model _model;
        List<GameObject> _btnGOs = new List<GameObject>();
        List<Button> _submitBtns = new List<Button>();
        Dictionary<string, TextViewInputView> _inputViews = new Dictionary<string, TextViewInputView>();

        /// <summary>
        /// Close completes this task, and the showing UpdateView awaits it, so that call returns
        /// only after the form has closed.
        /// </summary>
        TaskCompletionSource<object> _showing;

        public override async Task UpdateView(Model model)
        {
            if(model.submit)
            {
                // This reads the inputs and the model of the form already shown, so a submit call
                // needs an earlier non-submit UpdateView; it neither waits nor closes the form.
                TrySubmit();
            }
            else
            {
                _model = model;
                ShowView();

                _showing = new TaskCompletionSource<object>();
                await _showing.Task;
            }
        }

        private void ShowView()
        {
            // Tweens here are keyed to the animator, not to this view; killing one runs its
            // onKill, which hides the object before the form is rebuilt and shown again.
            DOTween.Kill(animator);
            vMainTitleText.text = _model.Title;
            vClose.Show(_model.Closeable)
                .SetSingleListener(async () =>
            {
                _model.OnClickClose?.Invoke();
                await Close(_model);
            });
            CleanUp();

            if(_model.Buttons.SafeLength() > 0)
            {
                foreach(var btnModel in _model.Buttons)
                {
                    var btn = Instantiate(btnPrefab, btnRoot);
                    btn.Show(btnModel.Title)
                        .SetSingleListener(async () =>
                    {
                        btnModel.OnClick.Invoke();
                        if (btnModel.AutoCloseEventWhenClick)
                        {
                            await Close(_model);
                        }
                    });
                    _btnGOs.Add(btn.gameObject);

                    // Only buttons whose hyperlink type is SubmitHyperlink are gated by input
                    // validation; the other buttons stay clickable.
                    if(btnModel.HyperlinkType == typeof(SubmitHyperlink))
                    {
                        _submitBtns.Add(btn.btn);
                    }
                }
            }

            // inputs must not be null here, unlike Buttons, which is checked with SafeLength.
            foreach(var inputInfo in _model.inputs)
            {
                var view = Instantiate(inputPrefab, inputRoot);
                view.SetInfo(new TextViewInputView.Model
                {
                    title = inputInfo.Title,
                    placeholder = inputInfo.Placeholder,
                    verity = inputInfo.Verify,
                    onValueChange = OnValueChange
                });
    
                // The item's key is also the keyword in the submitted data; a repeated key
                // replaces the earlier dictionary entry, so only the later view is validated and
                // submitted.
                _inputViews[inputInfo.Key] = view;
            }

            gameObject.SetActive(true);
            // This sets the initial state of the submit buttons, since no value change has fired
            // yet; for example, an input with a pattern and empty text disables them.
            OnValueChange();
        }

        private async Task Close(DirectEventViewModel model)
        {
            DOTween.Kill(animator);
            model.OnFinish?.Invoke();
            DOTween.Sequence()
                .AppendCallback(() => animator.SetTrigger("close"))
                .SetId(animator)
                .AppendInterval(closeSeconds)
                .AppendCallback(Hide)
                .onKill = Hide;

            // This waits out the close animation before releasing the awaiting UpdateView.
            await new WaitForSeconds(closeSeconds).GetAwaiter();
            // The task completes only once, so a later Close for the same showing leaves it as
            // it is.
            _showing.TrySetResult(null);
        }

        private void Hide() => gameObject.SetActive(false);

        private void OnValueChange()
        {
            // Any failing input disables submit; with no inputs at all, Any is false and submit is
            // enabled.
            if(_inputViews.Values.Any(view=> !view.Verity()))
            {
                ChangeSubmitButtonInterActive(false);
            }
            else
            {
                ChangeSubmitButtonInterActive(true);
            }
        }

        private void ChangeSubmitButtonInterActive(bool active)
        {
            if(_submitBtns.Count < 1)
            {
                return;
            }

            foreach(var btn in _submitBtns)
            {
                btn.interactable = active;
            }
        }

        private void TrySubmit()
        {
            // Each input becomes a keyword key with no namespace, paired with its text as a
            // string; the type keyword set to submit and the event's statistic id follow.
            List<Tuple<Edn, Edn>> ednFormats = new List<Tuple<Edn, Edn>>();
            foreach (var kv in _inputViews)
            {
                ednFormats.Add(new Tuple<Edn, Edn>(Edn.Kw(null, kv.Key), Edn.NewEString(kv.Value.GetInfo())));
            }
            ednFormats.Add(new Tuple<Edn, Edn>(Keyword.Type, Keyword.Action.Submit));
            ednFormats.Add(new Tuple<Edn, Edn>(Keyword.Event.StatisticId, Edn.NewEString(_model.StatisticId)));

            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(ednFormats.ToArray()));
        }

        /// <summary>
        /// The submit button list is cleared along with the buttons, so validation never touches
        /// buttons that have been destroyed.
        /// </summary>
        private void CleanUp()
        {
            foreach (var go in _btnGOs)
                Destroy(go);
            _btnGOs.Clear();
            _submitBtns.Clear();
            foreach(var kv in _inputViews)
            {
                Destroy(kv.Value.gameObject);
            }
            _inputViews.Clear();
        }
    }
}
