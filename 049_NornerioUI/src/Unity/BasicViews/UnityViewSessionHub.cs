/*
 * Remembers the last session object per Unity object and session type, so callers can skip redoing
 * work for a session they already applied. WithNewSession returns true when the caller should
 * proceed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;
using Tuple2 = System.ValueTuple<UnityEngine.Object, string>;

namespace Nornerio.UI.Unity.BasicViews
{
    public static class UnityViewSessionHub
    {
        public static IUnsafeUnityViewSessionHub CreateDefault()
        {
            return new SessionHub();
        }
        
        private class SessionHub : IUnsafeUnityViewSessionHub
        {
            private readonly Dictionary<Tuple2, object> _sessions = new();
            
            public bool WithNewSession(Object unityView, string sessionType, object session)
            {
                // A null session always proceeds and is never stored.
                if (session == null)
                    return true;

                var key = new Tuple2(unityView, sessionType);
                // Reference equality: passing the same instance again returns false, while an
                // equal but distinct object replaces the stored one and returns true.
                if (_sessions.TryGetValue(key, out var oldSession) && oldSession == session)
                    return false;
                _sessions[key] = session;
                return true;
            }

            public void ClearDestroyedView()
            {
                // Unity's overloaded == treats destroyed objects as null, so entries for destroyed
                // views are found here; ToArray copies the keys before any removal.
                foreach (var key in _sessions.Keys.Where(k => k.Item1 == null).ToArray())
                    _sessions.Remove(key);
            }
        }
    }
}
