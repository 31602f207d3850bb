/*
 * Consumer-side queue contract: register receivers, retain and release per-channel block counts,
 * call Update, and attach or detach event handlers.
 */
using System;

namespace GameBase
{
    public interface IReadableEventQueue
    {
        void Register(object receiver);
        void Unregister(object receiver);
        void RetainBlockCount(string channel);
        void ReleaseBlockCount(string channel);
        void Update();
        void AttachHandler(Action<EventQueue.Event> ev);
        void DetachHandler(Action<EventQueue.Event> ev);
    }
}
