namespace Components.UniShare
{
    /// <summary>
    /// The app's client of the platform share service; App creates the one instance.
    /// </summary>
    public class UniShareClient
    {
    }
}
