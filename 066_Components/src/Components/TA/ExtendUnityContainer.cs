using Unity;

namespace Components.TA
{
    public static class ExtendUnityContainer
    {
        /// <summary>
        /// The registration of T under name, or null when there is none.
        /// </summary>
        public static T TryResolve<T>(this IUnityContainer container, string name) where T : class
        {
            return container.IsRegistered<T>(name) ? container.Resolve<T>(name) : null;
        }
    }
}
