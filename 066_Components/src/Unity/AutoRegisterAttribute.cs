using System;
using System.Linq;
using Unity.Lifetime;

namespace Unity
{
    public enum TypeLifeTimeType
    {
        Transient,
        Singleton,
    }

    /// <summary>
    /// Marks a class for AutoRegisterTypes: it is registered in the container as the bound type,
    /// under Key when one is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AutoRegisterAttribute : Attribute
    {
        public Type Bind { get; }
        public string Key { get; set; }
        public TypeLifeTimeType LifeTimeType { get; set; }

        public AutoRegisterAttribute(Type bind)
        {
            Bind = bind;
        }
    }

    public static class AutoRegisterExtensions
    {
        /// <summary>
        /// Registers every class of this assembly that carries AutoRegister, once per attribute.
        /// </summary>
        public static IUnityContainer AutoRegisterTypes(this IUnityContainer container)
        {
            foreach (var type in typeof(AutoRegisterAttribute).Assembly.GetTypes())
            {
                foreach (var attr in type.GetCustomAttributes(typeof(AutoRegisterAttribute), false).Cast<AutoRegisterAttribute>())
                {
                    ITypeLifetimeManager lifetime = attr.LifeTimeType == TypeLifeTimeType.Singleton
                        ? new ContainerControlledLifetimeManager()
                        : new TransientLifetimeManager();
                    container.RegisterType(attr.Bind, type, attr.Key, lifetime);
                }
            }
            return container;
        }
    }
}
