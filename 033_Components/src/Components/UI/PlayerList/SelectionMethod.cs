/*
 * Three selection modes for a player list: disabled, single or multiple.
 */
namespace Components.UI.PlayerList
{
    public enum SelectionMethod
    {
        Disable,
        Single,
        Multiple,
    }
}
