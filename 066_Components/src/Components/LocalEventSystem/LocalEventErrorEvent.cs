/*
 * Holds an exception and the record being processed, published by the runtime's exception handler.
 */
namespace Components.LocalEventSystem
{
    public class LocalEventErrorEvent
    {
        public readonly object Exception;
        public readonly object Record;

        public LocalEventErrorEvent(object exception, object record)
        {
            Exception = exception;
            Record = record;
        }
    }
}
