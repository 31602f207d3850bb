/*
 * Makes Unity yield instructions awaitable. GetAwaiter returns a SimpleActionAwaiter at once and
 * starts a coroutine on the Unity context that yields the instruction. When the coroutine resumes
 * it completes the awaiter with no exception, which schedules the await continuation on the Unity
 * context.
 */
using UnityEngine;
using System.Collections;

namespace ViewComponents.Async
{
    public static class ExtYieldObjectAwaiter
    {
        // YieldInstructions
        public static SimpleActionAwaiter GetAwaiter(this YieldInstruction instruction)
        {
            return GetAwaiterReturnVoid(instruction);
        }

        static SimpleActionAwaiter GetAwaiterReturnVoid(YieldInstruction instruction)
        {
            var awaiter = new SimpleActionAwaiter();
            // Coroutines have to be started from Unity's main thread, so the start is routed
            // through the captured context; when already called there, it starts immediately.
            UnitySynchronizationContext.RunOnUnityScheduler(
                () => { AsyncCoroutineRunner.Instance.StartCoroutine(ReturnVoid(awaiter, instruction)); });

            return awaiter;
        }

        static IEnumerator ReturnVoid(SimpleActionAwaiter awaiter, YieldInstruction instruction)
        {
            yield return instruction;
            awaiter.Complete(null);
        }

        // CustomYieldInstructions
        public static SimpleActionAwaiter GetAwaiter(this CustomYieldInstruction instruction)
        {
            return GetAwaiterReturnVoid(instruction);
        }


        static SimpleActionAwaiter GetAwaiterReturnVoid(CustomYieldInstruction instruction)
        {
            var awaiter = new SimpleActionAwaiter();
            UnitySynchronizationContext.RunOnUnityScheduler(
                () => { AsyncCoroutineRunner.Instance.StartCoroutine(ReturnVoid(awaiter, instruction)); });

            return awaiter;
        }

        static IEnumerator ReturnVoid(SimpleActionAwaiter awaiter, CustomYieldInstruction instruction)
        {
            yield return instruction;
            awaiter.Complete(null);
        }
    }
}
