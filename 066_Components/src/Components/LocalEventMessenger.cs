/*
 * Watches a local direct-event.edn file and feeds its text into the server-event dispatcher each
 * time the file is written. Init creates one watcher and disposes it on app quit. OnChanged reads
 * the file and hands its contents to ServerEventCommNew on the Unity scheduler.
 */
using System;
using System.IO;
using ViewComponents.Async;
using Components.ServerEvent;

namespace Components
{
    using Path = System.IO.Path;
    public static class LocalEventMessenger
    {
        private const string EventEdnFileName = "direct-event.edn";

        private static FileSystemWatcher _watcher;
            
        public static void Init()
        {
            // Repeat calls return early, so only one watcher and one quit handler exist.
            if (_watcher != null) {
                return;
            }
            
            _watcher = AddWatcher(EventEdnFileName);
            App.appController.onAppQuit += () => _watcher.Dispose();
        }

        private static FileSystemWatcher AddWatcher(string fileName)
        {
            var watcher = new FileSystemWatcher()
            {
                Path = System.IO.Path.GetDirectoryName(GameBase.EngineImport.UnityImport.getValidFileName(fileName)),
                NotifyFilter = NotifyFilters.LastWrite,
                Filter = fileName,
                IncludeSubdirectories = false
            };

            watcher.Changed += OnChanged;
            watcher.EnableRaisingEvents = true;
            return watcher;
        }

        /// <summary>
        /// FileSystemWatcher raises this on a background thread, so the dispatch is posted to the
        /// Unity scheduler instead of running here.
        /// </summary>
        private static async void OnChanged(object sender, FileSystemEventArgs eventArgs)
        {
            if (eventArgs.ChangeType != WatcherChangeTypes.Changed) {
                return;
            }

            string textRead;
            try {
                textRead = await File.ReadAllTextAsync(eventArgs.FullPath);
            } catch (IOException) {
                // The file is still held open by the writer; a later change event reads it again.
                return;
            }
            var content = textRead;
            UnitySynchronizationContext.RunOnUnityScheduler(() =>
            {
                ServerEventCommNew.DispatchRawEvent(content);
            });
        }
    }
}
