/*
 * Flies one or more airplane effects from a seat, spaced FlyByRoundInterval apart, with sound and
 * vibration once at the start.
 */
using System.Collections;
using GameBase;
using PDK;
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    public class PlaneEffectPlayer : DelayGameActionPlayer
    {
        [SerializeField] private AirplaneFx AirplaneFxPrefab;
        [SerializeField] private float FlyByRoundInterval;

        protected override void DelayPlay(OutCardEffectModel model)
        {
            var rounds = 1;
            if (model.cardNos != null)
            {
                // 10 cards give 10/5-1 = 1 round, 15 give 2, 20 give 3; anything below 10 is
                // raised to 1.
                rounds = Mathf.Max(1, model.cardNos.Length / 5 - 1);
            }

            playNewAirplane(model.viewSeat, rounds);
        }

        private float playNewAirplane(TSeatType st, int rounds = 1)
        {
            // The last plane starts after rounds-1 intervals and then runs its seat animation,
            // which gives the returned total; DelayPlay ignores it.
            var duration = (rounds - 1) * FlyByRoundInterval + AirplaneFxPrefab.seatAnimations[(int) st].length;
            StartCoroutine(doPlayNewAirplane(st, rounds));
            
            return duration;
        }

        private IEnumerator doPlayNewAirplane(TSeatType st, int rounds)
        {
            var interval = new WaitForSeconds(FlyByRoundInterval);
            audioEvent?.Invoke(st);
            PlayVibration();

            // Each round instantiates a new plane; nothing here destroys them.
            for (var i = 0; i < rounds; i++)
            {
                Instantiate(AirplaneFxPrefab).Play(st);
                yield return interval;
            }
        }
    }
}
