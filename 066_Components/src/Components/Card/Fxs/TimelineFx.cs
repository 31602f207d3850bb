/*
 * Plays a PlayableDirector when switched on, and stops and rewinds it to time 0 when switched off,
 * so the next play starts from the beginning. OnSignalReceived passes signal strings on to
 * OnSignal subscribers.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace Components.Card.Fxs
{
    public class TimelineFx : FxBase
    {
        [SerializeField] private PlayableDirector _director;

        public PlayableDirector Director => _director;
        

        public Action<string> OnSignal;
        
        
        public void OnSignalReceived(string signal)
        {
            OnSignal?.Invoke(signal);
        }

        protected override void Switch(bool active)
        {
            if (active)
            {
                _director.Play();
            }
            else
            {
                _director.Stop();
                _director.time = 0;
            }
        }
    }
}
