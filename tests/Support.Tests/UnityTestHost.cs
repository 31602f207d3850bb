using System.Reflection;
using System.Threading;
using UnityEngine;

namespace Support.Tests
{
    /// <summary>
    /// What the tests of the app's Unity side share: a serialized field set as a scene or prefab file would, and the
    /// engine's frame loop started off the test threads (its thread holds the main-thread context the app posts to).
    /// </summary>
    static class UnityTestHost
    {
        internal static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(target, value);

        internal static void StartEngine()
        {
            var start = new Thread(Engine.Start);
            start.Start(); start.Join();
        }
    }
}
