/*
 * Unity view that redraws a pedometer screen from each PedometerModel published on the scene event
 * hub. UpdateView stores the model, then refreshes in one pass the step counts, the progress fill,
 * the close button, the remaining-time text and the win and lose panels. Each message replaces the
 * previous model.
 */
using System;
using System.Threading.Tasks;
using Components.EventHubSystem;
using Components.TimeTool;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Pedometer
{
    public class PedometerView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] private Text countedStepCount;
        [SerializeField] private Text targetStepCount;
        [SerializeField] private Image progress;
        [SerializeField] private Button closeButton;
        [SerializeField] private Text time;
        [SerializeField] private GameObject winView;
        [SerializeField] private GameObject loseView;
        
        private Action _onClickClose;
        
        
        private PedometerModel _model;
        private Tweener _tweener;
        
        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<PedometerModel>(UpdateView);
        }

        private Task UpdateView(PedometerModel model)
        {
            _model = model;
            UpdateViewInQueen();
            return Task.CompletedTask;
        }

        private void UpdateViewInQueen()
        {
            UpdateStepCount();
            UpdateProgress();
            UpdateCloseButtonAction();
            UpdateTimeCounter();
            UpdateGameWinLoseVisible();
        }

        private void UpdateGameWinLoseVisible()
        {
            // Both panels stay hidden until the game is over; after that, exactly one shows,
            // chosen by IsGameWin.
            var gameWin = _model.IsGameOver && _model.IsGameWin;
            var gameLose = _model.IsGameOver && !_model.IsGameWin;
            winView.SetActive(gameWin);
            loseView.SetActive(gameLose);
        }

        private void UpdateProgress()
        {
            // The fill is half the completed ratio, capped at 0.5, so the image never fills past
            // half. 3000 of 6000 steps gives 0.25, and 9000 of 6000 gives 0.5. A target of zero
            // with steps counted divides to infinity, which the cap turns into 0.5.
            progress.fillAmount = Math.Min(0.5f, (float)_model.CountedStep / _model.TargetStepCount / 2);
        }

        private void UpdateStepCount()
        {
            countedStepCount.text = _model.CountedStep.ToString();
            targetStepCount.text = _model.TargetStepCount.ToString();
        }

        private void UpdateCloseButtonAction()
        {
            // Clearing first keeps a single listener however many updates arrive. The lambda reads
            // _model when clicked, so it always calls the newest model's CloseAction.
            closeButton.onClick.RemoveAllListeners();
            closeButton.onClick.AddListener(() =>
            {
                _model.CloseAction.Invoke();
            });
        }

        private void UpdateTimeCounter()
        {
            // LeftTimeSecond is read as seconds. Hours holds only the hours component, so days
            // drop out: 90061 seconds (1 day, 1 h, 1 min, 1 s) shows as 01:01:01.
            var timeSpan = new TimeSpan(0, 0, _model.LeftTimeSecond);

            time.text = $"{timeSpan.Hours:d2}:{timeSpan.Minutes:d2}:{timeSpan.Seconds:d2}";
        }
        

        private void Start()
        {
            Debug.Log(TimeData.CurrentEpochTime);
            Debug.Log(new DateTime(TimeData.CurrentEpochTime).Date);
            new TimeSpan(0, 0, 1000);
        }
    }
}
