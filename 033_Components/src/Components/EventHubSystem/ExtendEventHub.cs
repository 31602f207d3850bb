/*
 * Overloads that let synchronous handlers subscribe to an IEventHub, or register on an
 * IEventHubForScene, whose own methods take Func<T, Task>. Each overload wraps the handler in a
 * lambda that runs it and then returns an already completed task. The parameterless Action
 * overloads ignore the message, so T must be given explicitly. Because the wrapper is not async,
 * an exception thrown by the handler surfaces directly from the call instead of as a faulted task.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.EventHubSystem
{
    public static class ExtendEventHub
    {
        public static IDisposable Subscribe<T>(this IEventHub sub, Action eventHandler)
        {
            return sub.Subscribe<T>(topic =>
            {
                eventHandler();
                return Task.CompletedTask;
            });
        }
        
        public static IDisposable Subscribe<T>(this IEventHub sub, Action<T> eventHandler)
        {
            return sub.Subscribe<T>(topic =>
            {
                eventHandler(topic);
                return Task.CompletedTask;
            });
        }
        
        public static void Register<T>(this IEventHubForScene sub, Action eventHandler)
        {
            sub.Register<T>(topic =>
            {
                eventHandler();
                return Task.CompletedTask;
            });
        }
        
        public static void Register<T>(this IEventHubForScene sub, Action<T> eventHandler)
        {
            sub.Register<T>(topic =>
            {
                eventHandler(topic);
                return Task.CompletedTask;
            });
        }
    }
}
