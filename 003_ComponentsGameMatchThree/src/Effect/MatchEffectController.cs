/*
 * Queues match-three effects that arrive as MatchThreeEffectData events and releases them one at a
 * time on MatchThreeUpdate events, publishing the head of the queue back onto the same hub once
 * its CanUse check passes. ExplosionAll effects wait until the most recently received
 * BlockDragEventConfig allows dragging, while ReduceTime effects pass on the first update after
 * they arrive. The queue is first in, first out, so a head that is not yet usable holds back
 * everything queued behind it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.EventHubSystem;
using Components.Game.MatchThree.View.UserInput;

namespace Components.Game.MatchThree.Effect
{
    public class MatchEffectController : IDisposable
    {
        private readonly Queue<MatchThreeEffect> _propQueue = new Queue<MatchThreeEffect>();

        private readonly DisposableEventHub _eventHub;

        private BlockDragEventConfig _dragEventConfig;

        public MatchEffectController(DisposableEventHub eventHub)
        {
            _eventHub = eventHub;
            _eventHub.Register<MatchThreeUpdate>(Update);
            _eventHub.Register<MatchThreeEffectData>(Enqueue);
            _eventHub.Register<BlockDragEventConfig>(OnDragEventConfig);
        }

        Task OnDragEventConfig(BlockDragEventConfig arg)
        {
            _dragEventConfig = arg;
            return Task.CompletedTask;
        }

        private void Enqueue(MatchThreeEffectData effectData)
        {
            MatchThreeEffect effect = null;
            switch (effectData.Type)
            {
                case MatchThreeEffectType.ExplosionAll:
                    // The lambda reads _dragEventConfig each time CanUse runs, so the config
                    // received last decides at update time, not the one present when the effect
                    // was queued.
                    effect = new MatchThreeEffect(effectData, () => _dragEventConfig.CanDrag);
                    // Both effect-producing types jump to the shared enqueue step below.
                    goto case MatchThreeEffectType.UnknownStatus;
                case MatchThreeEffectType.ReduceTime:
                    effect = new MatchThreeEffect(effectData, () => true);
                    goto case MatchThreeEffectType.UnknownStatus;
                case MatchThreeEffectType.UnknownStatus:
                    // UnknownStatus itself has no effect, so nothing is queued for it.
                    if (effect != null)
                        _propQueue.Enqueue(effect);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void Update(MatchThreeUpdate update)
        {
            if (_propQueue.Count == 0)
                return;
            var effect = _propQueue.Peek();
            if (effect == null)
                return;
            if (!effect.CanUse())
                return;
            // The MatchThreeEffect wrapper itself is published, so listeners receive the data
            // together with its check.
            _eventHub.Publish(_propQueue.Dequeue());
        }
        
        public void Dispose()
        {
            _eventHub.Dispose();
        }
    }

    public class MatchThreeEffect
    {
        public MatchThreeEffectData Data;

        public readonly Func<bool> CanUse;

        public MatchThreeEffect(MatchThreeEffectData data, Func<bool> canUse)
        {
            Data = data;
            CanUse = canUse;
        }
    }

    public class MatchThreeEffectData
    {
        public MatchThreeEffectType Type;
        public int ReduceTime;
    }
}
