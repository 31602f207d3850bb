/*
 * Holds one model object together with an optional completion callback, pipe id and enqueue type.
 * The constructors chain so that every one of them goes through the Model setter's check.
 */
using System;
using System.Collections;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent
{
    public class QueueTask : IPushData
    {
        private object _model;

        public object Model
        {
            get => _model;
            private set
            {
                // Any IEnumerable is rejected with ArgumentException, and this includes a string
                // model. A null model passes this check.
                if (value is IEnumerable)
                    throw new ArgumentException("仅支持存放单个Model");
                _model = value;
            }
        }
        
        public Action OnComplete { get;}

        /// <summary>
        /// The only settable property. All other values are fixed at construction, apart from the
        /// public PipeId field.
        /// </summary>
        public EnqueueType EnqueueType { get; set; }

        public string PipeId;

        public QueueTask(object model)
        {
            Model = model;
        }

        public QueueTask(object model, Action onComplete) : this(model)
        {
            OnComplete = onComplete;
        }

        public QueueTask(object model, string pipeId) : this(model)
        {
            PipeId = pipeId;
        }

        public QueueTask(object model, Action onComplete, string pipeId) : this(model, onComplete)
        {
            PipeId = pipeId;
        }

    }
}
