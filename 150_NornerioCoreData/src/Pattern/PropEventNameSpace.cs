/*
 * Holds three event/ string keys for a prop id, a seed id and a prop; being const, each value is
 * compiled into whatever code uses it.
 */
namespace Nornerio.CoreData.Pattern
{
    public static class PropEventNameSpace
    {
        /// <summary>
        /// modification.PropId
        /// </summary>
        public const string PropId = "event/prop-id";
        
        /// <summary>
        /// modification.TaskPropId
        /// </summary>
        public const string SeedId = "event/seed-id";

        /// <summary>
        /// modification.Prop
        /// </summary>
        public const string Prop = "event/prop";
        
    }
}
