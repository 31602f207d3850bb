/*
 * Defines a "game"-channel message that asks for a pause, and the view that consumes it.
 * DelayTimeView reports the model's seconds as the time taken for that model and runs the optional
 * callback.
 */
using GameBase;
using Components;
using System;
using UnityEngine;

namespace Common.GameModel
{
    [Serializable, EventQueueMessage(Channel = "game")]
    public struct DelayTimeModel
    {
        public float seconds;
        public Action callback;

        public DelayTimeModel(float seconds, Action callback = null)
        {
            this.seconds = seconds;
            this.callback = callback;
        }
    }

    public class DelayTimeView : ModelingViewInTime<DelayTimeModel>
    {
        [SerializeField]
        bool debugLog;

        /// <summary>
        /// The callback runs as soon as the model is handled, at the start of the reported time
        /// rather than after it. A null callback is skipped.
        /// </summary>
        protected override void UpdateModel(DelayTimeModel model, ref float timeTaken)
        {
            timeTaken = model.seconds;
            if (model.callback != null)
            {
                model.callback();
            }
            if(debugLog)
                PrettyLog.Log("Delay View {0} Seconds, Callback is {1}",model.seconds,model.callback==null?null:model.callback.ToString());
        }
    }
}
