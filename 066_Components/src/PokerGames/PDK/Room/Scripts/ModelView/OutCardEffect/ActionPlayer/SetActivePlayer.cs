/*
 * After delay, turns target on and fires the seat audio event, then turns it off after duration
 * more. A missing target does nothing and plays no sound.
 */
using DG.Tweening;
using PDK;
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    public class SetActivePlayer:GameActionPlayer
    {
        public GameObject target;
        public float delay;
        public float duration;
        
        public override void Play(OutCardEffectModel model)
        {
            if (target == null)
            {
                return;
            }

            DOTween.Sequence().AppendInterval(delay)
                .AppendCallback(() =>
                {
                    target.SetActive(true);
                    audioEvent?.Invoke(model.viewSeat);
                })
                .AppendInterval(duration)
                .AppendCallback(() =>
                {
                    target.SetActive(false);
                });
        }
    }
}
