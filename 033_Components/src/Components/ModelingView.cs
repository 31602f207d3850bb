/*
 * Adapts views to a pub/sub subscriber: a published topic object reaches HandleTopic, which awaits
 * UpdateView with it. The generic subclass narrows the object to T and reports T as its only
 * supported topic type. The timed subclass splits an update into a synchronous model step followed
 * by an awaited delay.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using ViewComponents.Async;

namespace Components
{
    public abstract class ModelingView : MonoBehaviour, ISubscriber
    {
        //必须要挂在界面相关的Object上，才会正确的删除并且反注册。
        [Header("自动注册到分发队列")] [SerializeField] protected bool autoRegister;

        public bool AutoRegister
        {
            get => autoRegister;
            set => autoRegister = value;
        }

        public abstract Task UpdateView(object model);

        protected virtual void OnDestroy()
        {
        }

        public async Task HandleTopic(object topic)
        {
            await UpdateView(topic);
        }

        public IEnumerable<Type> GetSupportTopics()
        {
            return GetSupportModelTypes();
        }

        public abstract IEnumerable<Type> GetSupportModelTypes();
    }

    public abstract class ModelingView<T> : ModelingView, ISubscriber<T>
    {
        public abstract Task UpdateView(T model);

        /// <summary>
        /// A model that is not a T, including null, throws ArgumentException rather than being
        /// ignored.
        /// </summary>
        public override async Task UpdateView(object model)
        {
            if (model is T data)
                await UpdateView(data);
            else throw new ArgumentException();
        }

        public override IEnumerable<Type> GetSupportModelTypes()
        {
            return new[] { typeof(T) };
        }

        public async Task HandleTopic(T topic)
        {
            await UpdateView(topic);
        }
    }


    //表示可以再给定的时间内加载完成UI
    public abstract class ModelingViewInTime<T> : ModelingView<T>
    {
        [SerializeField] protected float _defaultTimeTaken;

        protected abstract void UpdateModel(T model, ref float timeTaken);

        /// <summary>
        /// The subclass may change timeTaken from the serialized default; e.g. a default of 0.3
        /// left unchanged waits 0.3 s, while 0 skips the wait because of the 0.001 threshold.
        /// </summary>
        public override async Task UpdateView(T model)
        {
            var timeTaken = _defaultTimeTaken;
            UpdateModel(model, ref timeTaken);
            if (timeTaken > 0.001f)
                await new WaitForSeconds(timeTaken);
        }


        /// <summary>
        /// Runs the same model step but returns the delay instead of waiting, so the caller can
        /// schedule it.
        /// </summary>
        public float UpdateModel(T model)
        {
            var timeTaken = _defaultTimeTaken;
            UpdateModel(model, ref timeTaken);
            return timeTaken;
        }
    }
}
