// Stands in for the editscript library's editscript.core namespace (an outside Clojure library no registry here serves),
// as far as the parts call it: (patch old (edits->script edits)). Edits are [path op] or [path op value]: :- deletes the
// element at path, :+ adds value there (inserting into a vector), :r replaces it; the empty path is the whole value.
using System;
using System.Collections.Generic;
using clojure.lang;

namespace editscript.core
{
    /// <summary>An edit script: the edits in the order they apply.</summary>
    public sealed class EditScript
    {
        public readonly IPersistentVector edits;
        public EditScript(IPersistentVector edits) { this.edits = edits; }
    }

    sealed class EditsToScript : AFunction
    {
        public override object invoke(object edits)
        {
            List<object> all = new List<object>();
            for (ISeq s = RT.seq(edits); s != null; s = s.next()) all.Add(s.first());
            return new EditScript(PersistentVector.create(all.ToArray()));
        }
        public override bool HasArity(int arity) { return arity == 1; }
    }

    sealed class Patch : AFunction
    {
        static readonly Keyword Delete = Keyword.intern(null, "-"), Add = Keyword.intern(null, "+"), Replace = Keyword.intern(null, "r");

        public override object invoke(object a, object script)
        {
            object result = a;
            for (ISeq s = RT.seq(((EditScript)script).edits); s != null; s = s.next())
            {
                object edit = s.first();
                List<object> path = new List<object>();
                for (ISeq p = RT.seq(RT.nth(edit, 0)); p != null; p = p.next()) path.Add(p.first());
                result = Apply(result, path, 0, RT.nth(edit, 1), RT.count(edit) > 2 ? RT.nth(edit, 2) : null);
            }
            return result;
        }
        public override bool HasArity(int arity) { return arity == 2; }

        static object Apply(object data, List<object> path, int i, object op, object value)
        {
            if (i == path.Count) return op == Delete ? null : value;
            object k = path[i];
            bool last = i == path.Count - 1;
            if (data is IPersistentSet set)
            {
                if (!last) throw new ArgumentException("editscript: a path cannot go through a set");
                return op == Delete ? set.disjoin(k) : (object)((IPersistentCollection)set).cons(value);
            }
            if (data is IPersistentMap || data == null)
            {
                IPersistentMap m = (IPersistentMap)data ?? PersistentArrayMap.EMPTY;
                if (last && op == Delete) return m.without(k);
                return m.assoc(k, Apply(m.valAt(k), path, i + 1, op, value));
            }
            bool list = !(data is IPersistentVector);
            List<object> items = new List<object>();
            for (ISeq s = RT.seq(data); s != null; s = s.next()) items.Add(s.first());
            int n = Util.ConvertToInt(k);
            if (last && op == Delete) items.RemoveAt(n);
            else if (last && op == Add) items.Insert(n, value);
            else items[n] = Apply(items[n], path, i + 1, op, value);
            return list ? (object)PersistentList.create(items) : PersistentVector.create(items.ToArray());
        }
    }
}

/// <summary>Binds the editscript.core vars and marks the namespace loaded.</summary>
public static class EditscriptCoreBootstrap
{
    public static void Initialize()
    {
        RT.var("editscript.core", "edits->script").bindRoot(new editscript.core.EditsToScript());
        RT.var("editscript.core", "patch").bindRoot(new editscript.core.Patch());
        Ref libs = (Ref)RT.LoadedLibsVar.deref();
        LockingTransaction.runInTransaction(new MarkLoaded(libs));
    }

    sealed class MarkLoaded : AFunction
    {
        readonly Ref libs;
        public MarkLoaded(Ref libs) { this.libs = libs; }
        public override object invoke() { return libs.set(((IPersistentCollection)libs.deref()).cons(Symbol.intern(null, "editscript.core"))); }
    }
}
