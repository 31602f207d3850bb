/*
 * Drives one rank board slot, reacting only to models of its own view type. It shows a server
 * event in the message view, or the standing in the info view, and returns to the info view after
 * a timed delay. _model holds the latest standing so the info view can be restored after a
 * message. A CancellationTokenSource guards the pending switch back.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common;
using Components.Attributes;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;
using UnityEngine;

namespace Components.RankBoard
{
    public class RankDesktopView : ModelingView<RankEventDesktopViewModel>
    {
        [SerializeField] GameObject _viewRoot;
        [SerializeField] RankDesktopInfoView _infoView;
        [SerializeField, AllowNone] RankDesktopMessageView _messageView;
        [SerializeField] SceneType[] _visibleScene;
        [SerializeField] SceneType[] _interactableScene;
        [SerializeField] RankEventDesktopViewType _viewType;
        [SerializeField] private float _MinMessageSwitchSec = 5;

        private RankEventDesktopViewModel _model;
        
        public override async Task UpdateView(RankEventDesktopViewModel model)
        {
            // Models for another view type are ignored entirely, leaving the current display as it
            // is.
            if (model.viewType != _viewType)
            {
                return;
            }
            else if(!_visibleScene.Contains(model.scene)
                || (model.scene == SceneType.RoomScene && AppController.Instance.IsReplay))
            {
                // Outside the allowed scenes, or during a replay in the room scene, the pending
                // switch is cancelled and the whole view is hidden.
                _switchToInfoViewToken?.Cancel();
                _viewRoot.SetActive(false);
                return;
            }

            // An event model does not replace _model, so the last standing is shown again once the
            // message ends.
            if (model.serverEvent != null)
            {
                await ShowMessageView(model);
            }
            else
            {
                _model = model;
                _viewRoot.SetActive(true);
                ShowInfoView();
            }
            
        }

        private RankDesktopMessageView.Model _serverEvent;

        private CancellationTokenSource _switchToInfoViewToken;

        private async Task ShowMessageView(RankEventDesktopViewModel model)
        {
            if (_messageView != null&& model.serverEvent!=null)
            {
                _infoView.Hide();
                _viewRoot.SetActive(false);
                
                _serverEvent = model.serverEvent;
                _viewRoot.SetActive(true);

                // ShowInfoView is passed as the close callback, so buttons with auto-close return
                // to the standing.
                _messageView.Show(_serverEvent, ShowInfoView);

                if (_MinMessageSwitchSec > 0)
                {
                    _switchToInfoViewToken?.Cancel();
                    _switchToInfoViewToken = new CancellationTokenSource();
                    // The switch fires after the longer of the minimum and the event duration: a
                    // minimum of 5 with 8000 ms gives 8 s, and with 3000 ms gives 5 s. This call
                    // is not awaited; the await below holds UpdateView only for the minimum.
                    DelayInvoke(Math.Max(_MinMessageSwitchSec, (_serverEvent.DurationMs/1000)), ShowInfoView, _switchToInfoViewToken.Token);
                    await new WaitForSeconds(_MinMessageSwitchSec);
                }
            }
        }

        private void ShowInfoView()
        {
            _viewRoot.SetActive(false);
            // With no standing stored yet, the view stays hidden after a message.
            if(_model==null)
                return;
            
            var model = _model;
            // Cancels any scheduled switch so it cannot run again after this call.
            _switchToInfoViewToken?.Cancel();

            _viewRoot.SetActive(true);
            _infoView.Show(model, true)
                .SetInteractable(_interactableScene.Contains(model.scene))
                .SetOnClick((() => { model.onClick?.Invoke(); }));

            if (_messageView != null)
            {
                _messageView.Hide();
            }
        }
        
        private async Task DelayInvoke(float delaySec, Action action, CancellationToken cancellationToken)
        {
            // Checking cancellation after the wait keeps a cancelled wait from running the action.
            await new InterruptibleWaitForSeconds(delaySec, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
                return;
            action();
        }
    }
}
