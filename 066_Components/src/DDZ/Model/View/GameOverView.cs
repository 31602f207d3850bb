/*
 * Shows the end-of-game panel and plays the give-up animations when the game ended by giving up.
 * The panel closes either after _defaultTimeTaken seconds or on a click in the next-game view, and
 * both paths call onFinish with skip and queueNext. Each UpdateModel first cancels any pending
 * auto-close, so only the latest model's timer can hide the panel.
 */
using System;
using Components.Game.View;
using Components.UIAnimation;
using UniRx;
using UnityEngine;

namespace DDZ.Model.View
{
    public class GameOverView : Components.ModelingViewInTime<GameOverView.Model>
    {
        // -------------------------------------------------------------------------        
        // 数据结构
        // ------------------------------------------------------------------------- 
        [Serializable]
        public struct Model
        {
            public bool                         isReset;        // 是否需要重置
            public Components.Game.NextGameModel nextGameModel;
            public Action<bool, bool>           onFinish;       // 结束时的回调, 参数: skip, queueNext
            public bool                         isGiveUp;       // 是否逃跑导致退出
        }

        // -------------------------------------------------------------------------        
        // 字段
        // ------------------------------------------------------------------------- 
        [SerializeField] private UIAnimationPlaylist _giveUpBgAnim;
        [SerializeField] private UIAnimationPlaylist _giveUpTextAnim;
        [SerializeField] private NextGameView _nextGameView;
        private IDisposable _autoCloseTask;
        
        [TestModel]
        public Model testModel;

        // -------------------------------------------------------------------------        
        // 父类函数
        // ------------------------------------------------------------------------- 
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // Disposing the old timer stops a previous model's onFinish from firing while this
            // model is being shown.
            _autoCloseTask?.Dispose();
            _autoCloseTask = null;
            if (model.isReset)
            {
                gameObject.SetActive(false);
                return;
            }
    
            gameObject.SetActive(true);
            _giveUpBgAnim.gameObject.SetActive(model.isGiveUp);
            _giveUpTextAnim.gameObject.SetActive(model.isGiveUp);
            if (model.isGiveUp)
            {
                _giveUpTextAnim.Play();
                _giveUpBgAnim.Play();
            }

            // When the timer fires, the panel hides with skip false and queueNext false.
            var task = _autoCloseTask = Observable.Timer(TimeSpan.FromSeconds(_defaultTimeTaken))
                .Subscribe(_ => Hide(skip: false, queueNext: false));
            
            // A click disposes the timer first, so onFinish runs once for this model, with skip
            // true and the click's queueNext.
            _nextGameView.UpdateModel(model.nextGameModel.WrapOnClick(queueNext =>
            {
                task.Dispose();
                Hide(skip: true, queueNext: queueNext);
            }));

            // The local function captures this call's model, so every callback reaches the
            // onFinish of the model it was created for.
            void Hide(bool skip, bool queueNext)
            {
                gameObject.SetActive(false);
                model.onFinish?.Invoke(skip, queueNext);
            }
        }
    }
}
