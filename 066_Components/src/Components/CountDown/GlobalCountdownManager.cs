using Common;
using GameBase;
using UnityEngine;

using Components.PlayerInfo;
using Components.SceneSwitch;

namespace Components.CountDown
{
    /// <summary>
    /// Scene singleton that forwards every countdown call to the current AbstractCountDown held in
    /// CountdownGameObj. UpdateCountdownGameObject swaps that target when a new prefab instance
    /// arrives, and SetPeace and SetSeatModel return this so the calls can be chained before
    /// Countdown.
    /// </summary>
    public class GlobalCountdownManager : SingletonSceneMonoBehaviour<GlobalCountdownManager>, ICountdownManager, ICleaner
    {
        public Transform CountDownAnchor;

        public AbstractCountDown CountdownGameObj;

        public void Countdown(TSeatType st, float remainSec, TSeatType dealerSeatType, float totalSec = -1)
        {
            CountdownGameObj.Countdown(st, remainSec, dealerSeatType, totalSec);
        }

        public void Clear()
        {
            CountdownGameObj.Clear();
        }

        public void Stop()
        {
            CountdownGameObj.Stop();
        }

        public ICountdownManager SetPeace(bool isPeace)
        {
            CountdownGameObj.IsPeace = isPeace;
            return this;
        }

        public ICountdownManager SetSeatModel(PlayerSeatModel seatModel)
        {
            CountdownGameObj.SetSeatModel(seatModel);
            return this;
        }

        /// <summary>
        /// GetComponent yields null when the object has no AbstractCountDown, and later forwarded
        /// calls then have no target.
        /// </summary>
        public void UpdateCountdownGameObject(GameObject countdownGameObj)
        {
            CountdownGameObj = countdownGameObj.GetComponent<AbstractCountDown>();
        }

        /// <summary>
        /// Cleaning the scene clears the countdown and hides its view.
        /// </summary>
        public void Clean()
        {
            Clear();
        }
    }
}
