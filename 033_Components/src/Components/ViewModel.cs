/*
 * Payloads handed to views: data, an optional completion callback and, in the untyped form only, a
 * blocking flag.
 */
using System;

namespace Components
{
    public struct ViewModel
    {
        public object modelData;
        public bool isBlockMode;
        public Action onComplete;
    }
    
    public struct ViewModel<T>
    {
        public T modelData;
        public Action onComplete;
    }
}
