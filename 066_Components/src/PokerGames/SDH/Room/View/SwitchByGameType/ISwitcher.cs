using Common;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    /// <summary>
    /// A component SwitchByGameTypeView drives when the game type changes.
    /// </summary>
    public interface ISwitcher
    {
        void Switch(GameType gameType);
    }
}
