/*
 * Moves a particle effect to the round winner's out area and restarts its particle systems. The
 * effect is hidden again once the longest system has finished, while a fixed _waitTime is reported
 * as timeTaken.
 */
using UnityEngine;
using Components;
using System.Linq;

namespace NCGZ.View
{
    public class RoundWinnerView : ModelingViewInTime<GameDataModel>
    {
        [SerializeField]
        Transform _fx;

        [SerializeField]
        Transform[] _outAreas;

        [SerializeField]
        float _waitTime;

        [SerializeField]
        Vector3 _offset;

        /// <summary>
        /// Pending hide, stopped when a new winner arrives so that an older timer cannot hide the
        /// replayed effect.
        /// </summary>
        Coroutine _waitCoroutine;

        [TestModel]
        public GameDataModel testAt0 = new GameDataModel() { roundWinnerSeat = GameBase.TSeatType.stBottom };
        [TestModel]
        public GameDataModel testAt1 = new GameDataModel() { roundWinnerSeat = GameBase.TSeatType.stRight };
        [TestModel]
        public GameDataModel testAt2 = new GameDataModel() { roundWinnerSeat = GameBase.TSeatType.stTop };
        [TestModel]
        public GameDataModel testAt3 = new GameDataModel() { roundWinnerSeat = GameBase.TSeatType.stLeft };
        [TestModel]
        public GameDataModel testAt4 = new GameDataModel() { roundWinnerSeat = GameBase.TSeatType.stBottom };

        protected override void UpdateModel(GameDataModel model, ref float timeTaken)
        {
            // Seats outside _outAreas, including negative ones, are ignored.
            if (model.roundWinnerSeat < 0 || (int)model.roundWinnerSeat >= _outAreas.Length)
                return;

            if (_waitCoroutine != null)
                StopCoroutine(_waitCoroutine);

            var outArea = _outAreas[(int)model.roundWinnerSeat];
            _fx.position = outArea.position + _offset;
            _fx.gameObject.SetActive(true);
            var pss = _fx.GetComponentsInChildren<ParticleSystem>();
            // Needs at least one ParticleSystem under _fx, because Max on an empty sequence
            // throws. For example, (1 + 0.5) and (0.8 + 1) give 1.8 s.
            float waitTime = pss.Max(p => p.duration + p.startLifetime);
            foreach (var ps in pss)
            {
                // Stopping before Play restarts systems that are still running.
                ps.Stop();
                ps.Play();
            }

            _waitCoroutine = StartCoroutine(CoroutineAnimCreator.DelayAction(waitTime, () => _fx.gameObject.SetActive(false)));
            timeTaken = _waitTime;
        }
    }
}
