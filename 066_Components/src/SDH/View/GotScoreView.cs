/*
 * Forwards each score model to the board. Invisible models hide the board; all others go to
 * GotScoreBoard.UpdateModel, which also reports how long its animation takes.
 */
namespace SDH.View
{
    using System;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using Components;
    using Cheers;
    using DG.Tweening;
    using Components.Attributes;
    using GameBase;

    /// <summary>
    /// 显示本局获取的分数
    /// </summary>
    public class GotScoreView : ModelingViewInTime<GotScoreView.Model>
    {
        [SerializeField] private GotScoreBoard _gotBoard;

        /// <summary>
        /// When the model is hidden, timeTaken is left as passed in and the hide never animates.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (!model.visible)
            {
                _gotBoard.Hide(false);
                return;
            }
            timeTaken =  _gotBoard.UpdateModel(model); 
        }

        [System.Serializable]
        public struct Model
        {
            public bool visible;
            public int score;
            public ScoreRank rank;
            public bool isRankChanged;
            public bool isHistory;

            public override string ToString()
            {
                return $"[GotScoreModel](History? {isHistory})\nScore: {score}\tRank: {rank}\nRankChanged? {isRankChanged}";
            }
        }
    }
}
