namespace Components.UI.PlayerList
{
    /// <summary>
    /// Direction in which player list cells are laid out.
    /// </summary>
    public enum PlayerListLayoutType
    {
        Vertical,
        Horizontal
    }
}
