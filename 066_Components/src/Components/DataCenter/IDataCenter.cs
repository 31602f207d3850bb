/*
 * Values addressed by string paths, where Get returns another IDataCenter so nodes nest; Set
 * stores a value with a byte priority that defaults to 0, and the indexer reads or writes one key.
 * IDatabaseUpdateTask only exposes an async Run.
 */
using System.Collections.Generic;
using UniRx;

namespace Components.DataCenter
{
    public interface IDataCenter
    {
        object Value { get; }

        IDataCenter Get(IEnumerable<string> path, bool autoCreate);

        void Set(IEnumerable<string> path, object value, byte priority = 0);

        void Set(string path, object value, byte priority = 0);


        IDataCenter Get(params string[] path);

        bool Contains(IEnumerable<string> path);

        object this[string key] { get; set; }
    }

    public interface IDatabaseUpdateTask
    {
        System.Threading.Tasks.Task Run();
    }
}
