/*
 * Turns server-list delaying on when this controller is constructed and off on each
 * LoginSuccessTopic. It does this by publishing DelayEvent messages on the topics bus that
 * ServerListLinkOpener listens to.
 */
using Nornerio.Bamboo.PubSub;
using UniRx;

namespace Components.HyperlinkOpeners
{
    /// <summary>
    /// 服务器列表跳转, 如果登陆之后, 现在没有其他的东西挡住了, 那么久去执行跳转
    /// </summary>
    public class ServerListLinkOpenerController: System.IDisposable
    {
        private readonly CompositeDisposable _disposables;
        private readonly PubSub _topics;
        
        public ServerListLinkOpenerController(PubSub topics)
        {
            _topics = topics;
            _disposables = new CompositeDisposable
            {
                topics.Subscribe<Topic.LoginSuccessTopic>(Receive),
            };
            // Publishing here keeps delaying on from the time this controller is built until the
            // first login success.
            _topics.Publish(new ServerListLinkOpener.DelayEvent()
            {
                EnableDelay = true
            });
        }
        
        private void Receive(Topic.LoginSuccessTopic loginSuccessTopic)
        {
            // Each login success publishes a disable event, which releases any server-list open
            // that is waiting.
            _topics.Publish(new ServerListLinkOpener.DelayEvent()
            {
                EnableDelay = false
            });
        }

        public void Dispose()
        {
            _disposables.Dispose();
        }
    }
}
