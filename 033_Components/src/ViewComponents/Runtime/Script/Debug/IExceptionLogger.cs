/*
 * Logs an exception together with a Unity object given as its context.
 */
using System;
using UnityEngine;

namespace ViewComponents.Runtime.Script.Debug
{
    public interface IExceptionLogger
    {
        void Log(Exception exception, UnityEngine.Object context);
    }
}
