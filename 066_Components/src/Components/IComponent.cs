namespace Components
{
    /// <summary>
    /// Marks an interface that Unity components implement, so GetComponents can find it.
    /// </summary>
    public interface IComponent
    {
    }
}
