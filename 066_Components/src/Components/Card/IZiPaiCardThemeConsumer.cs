/*
 * Applies a card theme given by its name as a string.
 */
namespace Components.Card
{
    public interface IZiPaiCardThemeConsumer
    {
        void ApplyTheme(string cardTheme);      //应用卡牌样式
    }
}
