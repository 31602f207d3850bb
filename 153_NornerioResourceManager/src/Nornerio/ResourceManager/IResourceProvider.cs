namespace Nornerio.ResourceManager
{
    /// <summary>
    /// Hands out resources by domain ("prefab", or null for plain assets) and id.
    /// </summary>
    public interface IResourceProvider
    {
        IResource GetResource(string domain, string id);
    }
}
