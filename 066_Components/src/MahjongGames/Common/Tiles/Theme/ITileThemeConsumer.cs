/*
 * Contract for objects that accept a TileTheme through ApplyTheme.
 */
namespace MahjongGames.Common.Tiles.Theme
{
    public interface ITileThemeConsumer
    {
        void ApplyTheme(TileTheme tileTheme);
    }
}
