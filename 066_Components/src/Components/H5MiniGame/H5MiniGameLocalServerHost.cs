/*
 * Keeps at most one local H5MiniGameLocalServer alive, guarded by a single lock so start, stop and
 * URL checks see one consistent server. Start disposes any previous server before creating and
 * starting the new one, then returns the URL for the entry path and query. The two check methods
 * return false when no server is running.
 */
using System;
using UnityEngine;

namespace Components.H5MiniGame
{
    internal static class H5MiniGameLocalServerHost
    {
        private static readonly object LockObject = new object();
        private static H5MiniGameLocalServer _server;

        public static string Start(string webRoot, string entryPath, string query, string gameId)
        {
            lock (LockObject)
            {
                StopCurrentLocked();
                _server = new H5MiniGameLocalServer(webRoot, gameId);
                _server.Start();
                return _server.UrlFor(entryPath, query);
            }
        }

        public static void StopCurrent()
        {
            lock (LockObject)
            {
                StopCurrentLocked();
            }
        }

        public static bool IsAllowedLocalUrl(Uri uri)
        {
            lock (LockObject)
            {
                return _server != null && _server.IsAllowed(uri);
            }
        }

        public static bool IsServingPath(string path)
        {
            lock (LockObject)
            {
                return _server != null && _server.IsServingPath(path);
            }
        }

        /// <summary>
        /// Must be called with LockObject held. It disposes and clears the server, so repeated
        /// stops do nothing.
        /// </summary>
        private static void StopCurrentLocked()
        {
            if (_server == null)
            {
                return;
            }

            _server.Dispose();
            _server = null;
        }
    }
}
