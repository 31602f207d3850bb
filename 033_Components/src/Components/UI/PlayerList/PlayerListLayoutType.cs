namespace Components.UI.PlayerList
{
    /// <summary>
    /// Direction in which player list cells are laid out; the later members name the list a
    /// model is for, since a list view only takes models of its own type.
    /// </summary>
    public enum PlayerListLayoutType
    {
        Vertical,
        Horizontal,
        MultipleSelection,
        SingleSelection,
        ParentPlayerList,
        SelectFriendFromFriends,
        OnlyList,
        Record,
        Share
    }
}
