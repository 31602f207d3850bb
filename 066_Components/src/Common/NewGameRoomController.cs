/*
 * Builds a NewGameRoomInfo that pushes its updates through PushToView, and disposes it after the
 * base controller's own cleanup.
 */
using Components;
using Nornerio.Bamboo.PubSub;
using System;
using UniRx;


namespace Common
{
    public class NewGameRoomController : QueuedModelingViewController
    {
        private readonly IDisposable _disposable;

        public NewGameRoomController(IPub pub) : base(pub)
        {
            _disposable = new CompositeDisposable(new NewGameRoomInfo(PushToView));
        }

        public override void Dispose()
        {
            base.Dispose();
            _disposable.Dispose();
        }
    }
}
