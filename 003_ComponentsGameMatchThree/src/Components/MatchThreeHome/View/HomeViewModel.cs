/*
 * Messages exchanged between HomeController and HomeView: HomeViewModel sets whether the view and
 * its close button are visible, and the two empty classes mark button clicks.
 */
namespace Components.MatchThreeHome.View
{
    public class HomeViewModel
    {
        public readonly bool Show;
        
        public readonly bool ShowCloseGameButton;

        public HomeViewModel(bool show)
        {
            Show = show;
            ShowCloseGameButton = false;
        }

        public HomeViewModel(bool show, bool showCloseGameButton) : this(show)
        {
            ShowCloseGameButton = showCloseGameButton;
        }
    }

    public class ClickGameEvent
    {
    }

    public class ClickCloseGameEvent
    {
    }
}
