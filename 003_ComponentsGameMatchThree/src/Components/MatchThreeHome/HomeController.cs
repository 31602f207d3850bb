/*
 * Drives the home screen through the event hub. Start publishes a HomeViewModel that shows the
 * home view. A ClickGameEvent hides the view and calls the start-game delegate with ShowHome, so
 * the game can bring the home screen back later. A ClickCloseGameEvent calls the optional close
 * callback. Both handlers are registered on a DisposableEventHub wrapper, and Dispose disposes
 * that wrapper.
 */
using System;
using Components.EventHubSystem;
using Components.MatchThreeHome.View;

namespace Components.MatchThreeHome
{
    public class HomeController : IDisposable
    {
        private readonly DisposableEventHub _eventHub;
        private Action<Action> _startGame;
        private Action _closeGame;
        private bool _showCloseButton;

        public HomeController(IEventHub eventHub, Action<Action> startGame)
        {
            _eventHub = new DisposableEventHub(eventHub);
            _startGame = startGame;
            _eventHub.Register<ClickGameEvent>(Receive);
            _eventHub.Register<ClickCloseGameEvent>(ReceiveCloseGameEvent);
        }

        public HomeController(IEventHub eventHub, Action<Action> startGame, Action closeGame) : this(eventHub, startGame)
        {
            _closeGame = closeGame;
            // The close button is shown only when a close callback was supplied; the two-argument
            // constructor leaves it hidden.
            _showCloseButton = _closeGame != null;
        }

        public void Dispose()
        {
            _eventHub.Dispose();
        }

        public void Start()
        {
            ShowHome();
        }

        private void ShowHome()
        {
            _eventHub.Publish(new HomeViewModel(true,_showCloseButton));
        }

        private void Receive(ClickGameEvent clickGameEvent)
        {
            _eventHub.Publish(new HomeViewModel(false));
            // ShowHome is handed over as the callback, so the same home view reappears, still
            // showing the close button if it had one.
            _startGame(ShowHome);
        }

        private void ReceiveCloseGameEvent(ClickCloseGameEvent closeGameEvent)
        {
            _closeGame?.Invoke();
        }
    }
}
