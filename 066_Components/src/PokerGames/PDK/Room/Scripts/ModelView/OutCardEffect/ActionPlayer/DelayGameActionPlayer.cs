/*
 * Base for action players that wait a set delay through a DOTween sequence and then run DelayPlay
 * with the same model; Play itself returns at once.
 */
using DG.Tweening;
using PDK;
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    public abstract class DelayGameActionPlayer : GameActionPlayer
    {
        [SerializeField] private float delay;

        protected abstract void DelayPlay(OutCardEffectModel model);

        public override void Play(OutCardEffectModel model)
        {
            DOTween.Sequence().AppendInterval(delay).AppendCallback(() =>
            {
                DelayPlay(model);
            });
        }
    }
}
