/*
 * ContainsContext reports whether the entity's contexts hold the given object by reference, and
 * returns false when the entity has no contexts.
 */
namespace Components.EntityHub
{
    #region 

    using System.Linq;

    #endregion

    public static class ExtendEntity
    {
        public static bool ContainsContext(this IEntity entity, object context)
        {
            var contexts = entity.Contexts;
            return contexts != null && contexts.Any(t => t == context);
        }
    }
}
