using System;
using System.IO;
using clojure.lang;

namespace Nornerio.ClojureTool
{
    /// <summary>
    /// Editor only: when the reload list (an EDN vector of namespace symbols) is saved, re-runs
    /// those namespaces with (require ns :reload), then tells the caller.
    /// </summary>
    public class ClojureReloader
    {
        private string _path;
        private Action<object> _log;
        private Action<object> _onReloaded;
        private FileSystemWatcher _watcher;

        public void Init(string path, Action<object> log, Action<object> onReloaded)
        {
            _path = path;
            _log = log;
            _onReloaded = onReloaded;
            var full = Path.GetFullPath(path);
            if (!Directory.Exists(Path.GetDirectoryName(full))) return;
            _watcher = new FileSystemWatcher(Path.GetDirectoryName(full), Path.GetFileName(full));
            _watcher.Changed += (_, _) => Reload();
            _watcher.EnableRaisingEvents = true;
        }

        private void Reload()
        {
            if (!File.Exists(_path)) return;
            var require = RT.var("clojure.core", "require");
            foreach (var ns in Clj.Read(File.ReadAllText(_path)).CastEnumerable())
            {
                require.invoke(ns, Clj.Keyword("reload"));
                _log($"[ClojureReloader] reloaded {ns}");
            }
            _onReloaded(_path);
        }
    }
}
