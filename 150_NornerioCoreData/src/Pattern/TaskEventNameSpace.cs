/*
 * Holds a single key, event/task, under the same event/ prefix that PropEventNameSpace uses.
 */
namespace Nornerio.CoreData.Pattern
{
    public static class TaskEventNameSpace
    {
        /// <summary>
        /// Task 
        /// </summary>
        public const string Task = "event/task";
    }
}
