/*
 * Contract for reporting an exception with optional key/value attribute pairs.
 */
using System;

namespace Components.UniReport
{

    public interface IExceptionReporter
    {
        void Report(Exception exception, params (string key, string value)[] attributes);
    }
}
