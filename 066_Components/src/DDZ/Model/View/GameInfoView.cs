/*
 * Shows the called score and the bomb count. UpdateModel treats askedScore and bombCount both at
 * -1 as a reset that clears the view and cache. Both at 0 means the game has just started, which
 * plays the board animation. Any other model updates only the values that differ from
 * _cachedModel. History models are ignored, but only after the reset check, so a history reset
 * still clears the view.
 */
using System;
using Components.UIAnimation;
using UnityEngine;
using UnityEngine.UI;

namespace DDZ.Model.View
{
    /// <summary>
    /// 斗地主游戏信息视图，包括叫了几分，炸了几个炸弹等信息
    /// </summary>
    public class GameInfoView : Components.ModelingViewInTime<GameInfoModel>
    {
        [SerializeField]
        private UIAnimationPlaylist _viewAnimation; // 棋盘动画，展示了叫分、炸弹、王炸时的特效

        [SerializeField]
        private Text _txtAskedScore; // 叫了几分

        [SerializeField]
        private RankTextEffect bombTextEffect;
        [TestModel]
        public GameInfoModel testModel;
        
        private void Start()
        {
            // Without a test model, Start sends -1/-1, so the view begins in the reset state.
            UpdateModel(testModel == null
                ? new GameInfoModel
                {
                    askedScore = -1,
                    bombCount = -1
                }
                : testModel);
        }

        /// <summary>
        /// 重置界面
        /// </summary>
        private void ResetView()
        {
            // A fresh cache makes the next score or bomb count that differs from its default count
            // as a change and get displayed.
            _cachedModel = new GameInfoModel();
            _viewAnimation.ResetToStartState();
            _txtAskedScore.text = String.Empty;
            bombTextEffect.Hide();
        }
        
        protected override void UpdateModel(GameInfoModel model, ref float timeTaken)
        {
            // 被重置
            if (-1 == model.askedScore && -1 == model.bombCount )
            {
                ResetView();
                return;
            }

            // 历史数据不处理
            if (model.isHistory)
            {
                return;
            }
            
            // 如果叫分、炸弹都是0，说明是刚开局，播放棋盘动画
            if (0 == model.askedScore && 0 == model.bombCount )
            {
                // This branch returns without touching the cache, so the comparisons that follow
                // still use the earlier values.
                if (_viewAnimation != null)
                {
                    _viewAnimation.Play();
                }
                return;
            }
            
            // 叫分有变化时才更新
            if (_cachedModel.askedScore != model.askedScore)
            {
                // A score of 0 or below clears the text, and the cache still records that score.
                if (model.askedScore > 0)
                {
                    _txtAskedScore.text = model.askedScore.ToString();
                    
                    PlayAnimOnComponent(_txtAskedScore,model.isHistory);
                }
                else
                    _txtAskedScore.text = string.Empty;
                _cachedModel.askedScore = model.askedScore;
            }

            if (_cachedModel.bombCount != model.bombCount)
            {
                // A bomb count of 0 or below is only cached and leaves the effect as it was, since
                // only ResetView hides it.
                if (model.bombCount > 0)
                {
                    bombTextEffect.SetValue(model.bombCount);
                }
                _cachedModel.bombCount = model.bombCount;
            }
        }

        private void PlayAnimOnComponent(Component comp,bool isHistory)
        {
            // isHistory is always false here, because UpdateModel has already returned for history
            // models before calling this.
            if (comp == null || isHistory)
                return;

            var anim = comp.GetComponent<UIAnimationPlaylist>();
            if (anim != null)
                anim.Play();
        }

        private GameInfoModel _cachedModel = new GameInfoModel();
    }
}
