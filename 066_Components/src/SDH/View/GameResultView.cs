/*
 * Presents the end-of-game result. A Reset model fades the panel out and hides every rank
 * animation. Any other model activates the animation matching its rank and win level, fades the
 * panel in, holds it, and then fires the model's onComplete. When a next-game view is assigned, it
 * receives a wrapped model whose click closes it, and it is closed again when the sequence ends.
 * timeTaken reports ViewWaitSec, not the sequence length.
 */
using System;
using Components;
using Components.Effects;
using Components.Game;
using Components.Game.View;
using DG.Tweening;
using GameBase;
using UnityEngine;
using Attributes = Components.Attributes;

namespace SDH.View
{
    public class GameResultView : ModelingViewInTime<GameResultView.Model>
    {
        [Serializable, EventQueueMessage("game.sdh.view", "game")]
        public class Model
        {
            public bool Reset;
            public ScoreRank Rank;
            public int winLevel;

            public bool isSelfWin;
            
            public Action onComplete;

            public NextGameModel nextGameModel;
        }

        [SerializeField] private FadeInOutEffect _view;
        [SerializeField] private RankAnim[] AnimConfig;
        [SerializeField] private float HoldTimeSec;
        [SerializeField] private float ViewWaitSec;

        [Attributes.AllowNone]
        public NextGameView vNextGame;
        public string tipsNextGame;

        [TestModel]
        public Model testModel;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.Reset)
            {
                _view.FadeOut();
                Array.ForEach(AnimConfig, a =>
                {
                    if (a.AnimRoot != null)
                        a.AnimRoot.SetActive(false);
                });
            }
            else
            {
                // The first entry whose IsMatch accepts this rank and win level is used, so entry
                // order matters when several entries match.
                var anim = Array.Find(AnimConfig, item => item.IsMatch(model.Rank, model.winLevel));
                if (anim.AnimRoot != null)
                    anim.AnimRoot.SetActive(true);

                timeTaken = ViewWaitSec;

                if (vNextGame != null)
                    vNextGame.UpdateModel(model.nextGameModel.WrapOnClick((bool _) =>
                        vNextGame.Close()));

                // The sequence lasts FadeIn's duration plus HoldTimeSec, then onComplete runs. It
                // runs on its own, apart from the ViewWaitSec reported to the caller.
                DOTween.Sequence()
                    .Append(_view.FadeIn())
                    .AppendInterval(HoldTimeSec)
                    .OnComplete(() =>
                    {
                        model.onComplete?.Invoke();

                        if (vNextGame != null)
                            vNextGame.Close();
                    });

                // The win or loss sound starts at once, together with the fade-in.
                SDHAudioSourceMgr.Instance.PlayResultSfx(model.isSelfWin);
            }
        }
    }
}
