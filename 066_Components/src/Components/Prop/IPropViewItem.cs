namespace Components.Prop
{
    /// <summary>
    /// An entry of a prop list view: a prop, a reward, a selectable reward option or a UI slot.
    /// Views tell them apart by type.
    /// </summary>
    public interface IPropViewItem
    {
    }
}
