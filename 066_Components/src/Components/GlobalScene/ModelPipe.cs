/*
 * Publishes models on an IPub one at a time, in queue order. Each push wraps its model in a
 * pending entry: tail pushes append, and head pushes go ahead of every entry not yet sent. The
 * push that finds the queue empty starts publishing. After each awaited publish, the entry is
 * removed, its callback runs and the next unsent head entry is published, until the queue drains.
 * ClearAll empties the queue and completes the entries never sent.
 */
using Components.ServerEvent;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Components.GlobalScene
{
    public class ModelPipe
    {
        private const string Tag = "#ViewModelController#ModelPipe";

        private readonly IPub _pub;
        private readonly List<PendingData> _pendingList = new List<PendingData>();

        public ModelPipe(IPub pub)
        {
            _pub = pub;
        }

        public void ForcePush(object model,Action onComplete=null)
        {
            SeqPush(model,EnqueueType.Head,onComplete);
        }

        public void SeqPush(object model)
        {
            SeqPush(model,EnqueueType.Tail,null);
        }
        
        private void SeqPush(object model, EnqueueType EnqueueType,Action onComplete)
        {
            var pd = new QueueTask(model,onComplete)
            {
                EnqueueType = EnqueueType,
            };
            SeqPush(pd);
        }

        public void SeqPush(IPushData data)
        {
            // Captured before inserting: if something is already queued, a publish chain is
            // running and will reach this entry, so only an empty pipe starts a new push.
            var pipeEmpty = IsPipeEmpty();
            var pendingData = new PendingData(data);
            switch (data.EnqueueType)
            {
                case EnqueueType.Unconfigured:
                    throw new ArgumentException(
                        $"data.EnqueueType 未初始化 \nmodel: {data.Model}");
                case EnqueueType.Tail:
                    _pendingList.Add(pendingData);
                    break;
                case EnqueueType.Head:
                    // Head entries go before the first unsent entry, so an in-flight publish is
                    // never overtaken. If every entry is already sent, index 0 is used; the
                    // in-flight entry is later removed by reference, so the new one still becomes
                    // the head.
                    var insertIndex = _pendingList.FindIndex(pd => pd.Pushed == false);
                    _pendingList.Insert(insertIndex >= 0 ? insertIndex : 0, pendingData);
                    break;
            }
            if (pipeEmpty)
            {
                Push(Peek());
            }
        }

        private async void Push(PendingData data)
        {
            var pd = data.PData;
            // Guards against publishing the same entry twice.
            if (data.Pushed)
            {
                DebugWrapper.LogError($"{Tag}{pd.Model?.ToString()} is pushed");
                return;
            }

            data.Pushed = true;
            try
            {
                // The next entry waits on this task, which is what makes publishes one at a time;
                // a publish that throws is logged and the queue still advances.
                await _pub.Publish(pd.Model);
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e,
                    $"{nameof(ModelPipe)} Push Error! Data Type: {pd.Model?.GetType()}");
            }
            _pendingList.Remove(data);
            pd.OnComplete?.Invoke();

            ContinuePush();
        }

        private void ContinuePush()
        {
            if (IsPipeEmpty()) return;
            var pd = Peek();
            if (!pd.Pushed)
            {
                Push(pd);
            }
        }

        private PendingData Peek() { return IsPipeEmpty() == false ? _pendingList.First() : null; }

        private bool IsPipeEmpty() { return _pendingList.Count == 0; }

        /// <summary>
        /// The task completes after the model's publish finishes, whether or not it threw, or when
        /// ClearAll drops the model unsent.
        /// </summary>
        public Task SeqPushAsTask(object model)
        {
            // Each entry's callback runs once, either after its publish or from ClearAll while
            // still unsent, so SetResult is not reached twice.
            var tcs = new TaskCompletionSource<bool>();
            SeqPush(model, EnqueueType.Tail,()=>tcs.SetResult(true));
            return tcs.Task;
        }

        /// <summary>
        /// Clearing during an in-flight publish leaves that publish running; its later Remove finds
        /// nothing. The items dropped unsent are completed here, as they will never be published.
        /// </summary>
        public void ClearAll()
        {
            var dropped = _pendingList.Where(pd => !pd.Pushed).ToList();
            _pendingList.Clear();
            dropped.ForEach(pd => pd.PData.OnComplete?.Invoke());
        }

        private class PendingData
        {
            public readonly IPushData PData;
            public bool Pushed;

            public PendingData(IPushData pd)
            {
                PData = pd;
            }
        }
    }
}
