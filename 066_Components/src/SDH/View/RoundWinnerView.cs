/*
 * Plays a winner effect at the out area of the seat that won a round. Each model maps the seat to
 * an area index and cancels any pending effect coroutines. After the model's delay it plays a
 * sound and restarts the particles at the area position plus _offset, then hides the effect when
 * the longest particle has finished. timeTaken reports the wait plus the delay. The test models at
 * the end cover the four seats.
 */
using System.Linq;
using UnityEngine;
using Components;
using Components.UIAnimation;
using GameBase;
using System;
using Components.Attributes;
using PokerGames.SDH.Room.View;
using Components.Audio;
using static Components.App;

namespace SDH.View {
    public class RoundWinnerView : ModelingViewInTime<RoundWinnerView.Model> {

        [System.Serializable, GameBase.EventQueueMessage("game.sdh.view", "game")]
        public class Model {
            public TSeatType winnerSeat;
            public int delayMs;
        }

        [SerializeField] Transform _fx;
        [SerializeField] Transform[] _outAreas;
        [SerializeField] float _waitTime;
        [SerializeField] Vector3 _offset;
        [SerializeField, AllowNone] AngleIndexMapper indexMapper;

        Coroutine _waitCoroutine;

        Coroutine _delayCoroutine;

        protected override void UpdateModel(Model model, ref float timeTaken) {
            // With no mapper the seat value itself is the index; an out-of-range index returns
            // before any coroutine or timeTaken changes.
            int index = indexMapper?[(int)model.winnerSeat] ?? (int)model.winnerSeat;
            if(index < 0 || index >= _outAreas.Length) return;

            // Stopping both coroutines keeps an earlier winner's delayed effect or hide timer from
            // acting on this one.
            if(_waitCoroutine != null)
                StopCoroutine(_waitCoroutine);

            if(_delayCoroutine != null)
                StopCoroutine(_delayCoroutine);

            // Example: 500 ms gives 0.5 s; a negative delay is treated as 0.
            float delaySec = Mathf.Max(0f, model.delayMs / 1000f);
            _delayCoroutine = StartCoroutine(CoroutineAnimCreator.DelayAction(delaySec, () => {
                PlayWinnerFx(index);
            }));
            // Assigned rather than added, replacing any earlier value in timeTaken.
            timeTaken = _waitTime + delaySec;
        }

        void PlayWinnerFx(int index) {
            App.AudioManager.PlayOneShot(Components.ResourceDatabase.AudioTag.SoundPokerLight);
            var outArea = _outAreas[index];
            _fx.transform.position = outArea.position + _offset;
            _fx.gameObject.SetActive(true);
            var particles = _fx.GetComponentsInChildren<ParticleSystem>();
            // Example: duration 1 with lifetime 0.5 gives 1.5 s. Max needs at least one
            // ParticleSystem under _fx.
            float fadeTime = particles.Max(p => p.duration + p.startLifetime);
            foreach (var particle in particles) {
                // Stopping before Play restarts a system that is still emitting from an earlier
                // round.
                particle.Stop();
                particle.Play();
            }
            _waitCoroutine = StartCoroutine(CoroutineAnimCreator.DelayAction(fadeTime, () => {
                _fx.gameObject.SetActive(false);
            }));
        }

        //-------------------------------Test-----------------
        [TestModel]
        public Model testAtSouth = new Model() {
            winnerSeat = TSeatType.stBottom
        };

        [TestModel]
        public Model testAtEast = new Model() {
            winnerSeat = TSeatType.stRight
        };

        [TestModel]
        public Model testAtNorth = new Model() {
            winnerSeat = TSeatType.stTop
        };

        [TestModel]
        public Model testAtWest = new Model() {
            winnerSeat = TSeatType.stLeft
        };


    }
}
