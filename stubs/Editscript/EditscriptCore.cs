// Stands in for the editscript library's editscript.core (edits->script, patch): an edit script is a vector of
// [path op value] edits, op :+ (add), :- (delete) or :r (replace), applied in order along the path's keys and indexes.
using System;
using clojure.lang;

namespace Editscript
{
    /// <summary>An edit script: the edits, checked.</summary>
    public sealed class EditScript
    {
        public readonly IPersistentVector Edits;
        public EditScript(IPersistentVector edits) { Edits = edits; }
    }

    public static class EditscriptCore
    {
        static readonly Keyword Add = Keyword.intern(null, "+"), Delete = Keyword.intern(null, "-"), Replace = Keyword.intern(null, "r");

        /// <summary>Binds editscript.core's vars; the namespace's registry bootstrap.</summary>
        public static void Initialize()
        {
            Namespace.findOrCreate(Symbol.intern(null, "editscript.core"));
            RT.var("editscript.core", "edits->script").bindRoot(new Fn1(EditsToScript));
            RT.var("editscript.core", "patch").bindRoot(new Fn2(Patch));
            Var libs = RT.var("clojure.core", "*loaded-libs*");
            LockingTransaction.runInTransaction(new Fn0(() => ((Ref)libs.deref()).commute((IFn)RT.var("clojure.core", "conj").getRawRoot(), RT.seq(new object[] { Symbol.intern(null, "editscript.core") }))));
        }

        static object EditsToScript(object edits)
        {
            IPersistentVector v = LazilyPersistentVector.create(RT.seq(edits) == null ? new object[0] : (object)RT.seq(edits));
            for (int i = 0; i < v.count(); i++)
            {
                object op = RT.nth(v.nth(i), 1);
                // Only :+, :- and :r edits pass this check. An :s string edit, which editscript
                // also builds and patches, is refused here with an ArgumentException.
                if (!Add.Equals(op) && !Delete.Equals(op) && !Replace.Equals(op)) throw new ArgumentException("Not an edit: " + RT.printString(v.nth(i)));
            }
            return new EditScript(v);
        }

        static object Patch(object old, object script)
        {
            object x = old;
            IPersistentVector edits = ((EditScript)script).Edits;
            for (int i = 0; i < edits.count(); i++)
            {
                object e = edits.nth(i);
                x = Apply(x, RT.seq(RT.nth(e, 0)), RT.nth(e, 1), RT.count(e) > 2 ? RT.nth(e, 2) : null);
            }
            return x;
        }

        static object Apply(object x, ISeq path, object op, object value)
        {
            if (path == null) return Delete.Equals(op) ? null : value;
            object k = path.first();
            if (path.next() != null) return Assoc(x, k, Apply(RT.get(x, k), path.next(), op, value), false);
            // Only vectors and maps take a delete here; any other value, such as a set, comes back
            // unchanged, whereas editscript removes the set element. An add or replace into a set
            // or list goes through Assoc to RT.assoc, where editscript would conjoin into the set
            // or edit the list.
            if (Delete.Equals(op))
            {
                if (x is IPersistentVector v) return Remove(v, Util.ConvertToInt(k));
                return x is IPersistentMap m ? m.without(k) : x;
            }
            return Assoc(x, k, value, Add.Equals(op));
        }

        static object Assoc(object x, object k, object value, bool insert)
        {
            if (x is IPersistentVector v)
            {
                int i = Util.ConvertToInt(k);
                if (!insert) return v.assocN(i, value);
                IPersistentVector r = PersistentVector.EMPTY;
                for (int j = 0; j <= v.count(); j++)
                {
                    if (j == i) r = r.cons(value);
                    if (j < v.count()) r = r.cons(v.nth(j));
                }
                return r;
            }
            return RT.assoc(x, k, value);
        }

        static IPersistentVector Remove(IPersistentVector v, int i)
        {
            IPersistentVector r = PersistentVector.EMPTY;
            for (int j = 0; j < v.count(); j++) if (j != i) r = r.cons(v.nth(j));
            return r;
        }

        sealed class Fn0 : AFunction { readonly Func<object> f; public Fn0(Func<object> f) { this.f = f; } public override object invoke() { return f(); } }
        sealed class Fn1 : AFunction { readonly Func<object, object> f; public Fn1(Func<object, object> f) { this.f = f; } public override object invoke(object a) { return f(a); } }
        sealed class Fn2 : AFunction { readonly Func<object, object, object> f; public Fn2(Func<object, object, object> f) { this.f = f; } public override object invoke(object a, object b) { return f(a, b); } }
    }
}
