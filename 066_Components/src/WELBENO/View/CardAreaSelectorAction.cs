namespace WELBENO.View
{
    /// <summary>
    /// What CardAreaSelector reports through its SelectorEvent.
    /// </summary>
    public enum CardAreaSelectorAction
    {
        Sleep,
        Begin,
        CardSelected,
        CardUnSelected,
        Finish
    }
}
