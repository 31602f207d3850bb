/*
 * After the base delay, spawns the prefab and lets subclasses place it. It then scales it by the
 * number of cards played, destroys it after destroyDuration, and fires audio and vibration.
 */
using PDK;
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    public class InstantiatingPlayer : DelayGameActionPlayer
    {
        [SerializeField] protected GameObject prefab;
        [SerializeField] private float destroyDuration;
        [SerializeField] private float[] scaleOfCardCount;

        protected override void DelayPlay(OutCardEffectModel model)
        {
            var gameObject = ApplyTransformModify(InstantiatePrefab(), model);
            Destroy(ApplyScaleByCardCount(gameObject, model), destroyDuration);
            audioEvent?.Invoke(model.viewSeat);
            PlayVibration();
        }

        private GameObject ApplyScaleByCardCount(GameObject gameObject, OutCardEffectModel model)
        {
            // Multiplies the current scale, so it stacks on any scale set in ApplyTransformModify.
            gameObject.transform.localScale *= GetScaleByCardCount(model.cardNos.Length);
            return gameObject;
        }

        protected virtual GameObject ApplyTransformModify(GameObject gameObject, OutCardEffectModel model)
        {
            return gameObject;
        }

        private float GetScaleByCardCount(int cardCount)
        {
            if (scaleOfCardCount == null || scaleOfCardCount.Length == 0)
            {
                return 1f;
            }

            // n cards use entry n-1, clamped: with three entries, 1 card uses entry 0, 5 cards use
            // entry 2, and 0 cards use entry 0.
            return scaleOfCardCount[Mathf.Clamp(cardCount - 1, 0, scaleOfCardCount.Length - 1)];
        }

        private GameObject InstantiatePrefab()
        {
            return Instantiate(prefab);
        }
    }
}
