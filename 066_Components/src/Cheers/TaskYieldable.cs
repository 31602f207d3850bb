/*
 * Turns a Task into an enumerator that yields null on each step until the task completes, then
 * calls GetResult, which rethrows the task's exception if there is one.
 */
using System.Collections;
using System.Threading.Tasks;

namespace Cheers
{
    public static class TaskYieldable
    {
        public static IEnumerator ToYieldable(this Task task, TaskType type)
        {
            while (!task.IsCompleted)
                yield return null;
            task.GetAwaiter().GetResult();
        }
    }
}
