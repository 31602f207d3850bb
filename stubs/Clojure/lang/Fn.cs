// Stands in for the Clojure CLR runtime's fn model (clojure.lang IFn, AFn, AFunction, RestFn), as the compiled parts call it.
using System;
using System.Collections;

namespace clojure.lang
{
    public interface IFn
    {
        object invoke();
        object invoke(object arg1);
        object invoke(object arg1, object arg2);
        object invoke(object arg1, object arg2, object arg3);
        object invoke(object arg1, object arg2, object arg3, object arg4);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20);
        object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20, params object[] args);
        object applyTo(ISeq arglist);
    }

    public abstract class AFn : IFn, IComparer
    {
        public virtual object invoke() { return throwArity(0); }
        public virtual object invoke(object arg1) { return throwArity(1); }
        public virtual object invoke(object arg1, object arg2) { return throwArity(2); }
        public virtual object invoke(object arg1, object arg2, object arg3) { return throwArity(3); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4) { return throwArity(4); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5) { return throwArity(5); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6) { return throwArity(6); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7) { return throwArity(7); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8) { return throwArity(8); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9) { return throwArity(9); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10) { return throwArity(10); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11) { return throwArity(11); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12) { return throwArity(12); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13) { return throwArity(13); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14) { return throwArity(14); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15) { return throwArity(15); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16) { return throwArity(16); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17) { return throwArity(17); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18) { return throwArity(18); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19) { return throwArity(19); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20) { return throwArity(20); }
        public virtual object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20, params object[] args) { return throwArity(20 + args.Length); }
        public virtual object applyTo(ISeq arglist) { return applyToHelper(this, arglist); }
        public virtual bool HasArity(int arity) { return false; }
        /// <summary>
        /// The exception carries the raw CLR type name. Clojure demunges the class name back into a
        /// namespace/fn name before building ArityException, so messages from this stub read
        /// differently.
        /// </summary>
        public virtual object throwArity(int n) { throw new ArityException(n, GetType().FullName); }
        public int Compare(object x, object y)
        {
            object o = invoke(x, y);
            if (o is bool b) return b ? -1 : (RT.booleanCast(invoke(y, x)) ? 1 : 0);
            return Util.ConvertToInt(o);
        }
        public static object applyToHelper(IFn ifn, ISeq arglist)
        {
            object[] a = RT.seqToArray(arglist);
            switch (a.Length)
            {
                case 0: return ifn.invoke();
                case 1: return ifn.invoke(a[0]);
                case 2: return ifn.invoke(a[0], a[1]);
                case 3: return ifn.invoke(a[0], a[1], a[2]);
                case 4: return ifn.invoke(a[0], a[1], a[2], a[3]);
                case 5: return ifn.invoke(a[0], a[1], a[2], a[3], a[4]);
                case 6: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5]);
                case 7: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6]);
                case 8: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7]);
                case 9: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8]);
                case 10: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9]);
                case 11: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10]);
                case 12: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11]);
                case 13: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12]);
                case 14: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13]);
                case 15: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14]);
                case 16: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15]);
                case 17: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15], a[16]);
                case 18: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15], a[16], a[17]);
                case 19: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15], a[16], a[17], a[18]);
                case 20: return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15], a[16], a[17], a[18], a[19]);
                default:
                    object[] rest = new object[a.Length - 20];
                    System.Array.Copy(a, 20, rest, 0, rest.Length);
                    return ifn.invoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15], a[16], a[17], a[18], a[19], rest);
            }
        }
    }

    public abstract class AFunction : AFn, IObj, Fn
    {
        public MethodImplCache __methodImplCache;
        public virtual IPersistentMap meta() { return null; }
        public virtual IObj withMeta(IPersistentMap meta) { return new MetaFn(this, meta); }
        // Typed entry points: generated classes redeclare these with narrower return types.
        public virtual object invokeTyped() { return throwArity(0); }
        public virtual object invokeTyped(object arg1) { return throwArity(1); }
        public virtual object invokeTyped(object arg1, object arg2) { return throwArity(2); }
        public virtual object invokeTyped(object arg1, object arg2, object arg3) { return throwArity(3); }
        public virtual object invokeTyped(object arg1, object arg2, object arg3, object arg4) { return throwArity(4); }
        public virtual object invokeTyped(object arg1, object arg2, object arg3, object arg4, object arg5) { return throwArity(5); }
        public virtual object invokeTyped(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6) { return throwArity(6); }
        public virtual object invokeTyped(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7) { return throwArity(7); }
        public virtual object invokeTyped(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8) { return throwArity(8); }

        sealed class MetaFn : RestFn
        {
            readonly AFunction fn;
            readonly IPersistentMap m;
            public MetaFn(AFunction fn, IPersistentMap m) { this.fn = fn; this.m = m; }
            public override IPersistentMap meta() { return m; }
            public override IObj withMeta(IPersistentMap meta) { return new MetaFn(fn, meta); }
            public override bool HasArity(int arity) { return fn.HasArity(arity); }
            public override int getRequiredArity() { return 0; }
            public override object doInvoke(object args) { return fn.applyTo((ISeq)args); }
            public override object applyTo(ISeq arglist) { return fn.applyTo(arglist); }
        }
    }

    public abstract class RestFn : AFunction
    {
        public virtual int getRequiredArity() { return 0; }
        public override bool HasArity(int arity) { return arity >= getRequiredArity(); }
        public virtual object doInvoke(object args) { return throwArity(0); }
        public virtual object doInvoke(object arg1, object args) { return throwArity(1); }
        public virtual object doInvoke(object arg1, object arg2, object args) { return throwArity(2); }
        public virtual object doInvoke(object arg1, object arg2, object arg3, object args) { return throwArity(3); }
        public virtual object doInvoke(object arg1, object arg2, object arg3, object arg4, object args) { return throwArity(4); }
        public virtual object doInvoke(object arg1, object arg2, object arg3, object arg4, object arg5, object args) { return throwArity(5); }
        public virtual object doInvoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object args) { return throwArity(6); }
        public virtual object doInvoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object args) { return throwArity(7); }
        public virtual object doInvoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object args) { return throwArity(8); }
        public override object invoke() { return dispatch(new object[] {  }); }
        public override object invoke(object arg1) { return dispatch(new object[] { arg1 }); }
        public override object invoke(object arg1, object arg2) { return dispatch(new object[] { arg1, arg2 }); }
        public override object invoke(object arg1, object arg2, object arg3) { return dispatch(new object[] { arg1, arg2, arg3 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4) { return dispatch(new object[] { arg1, arg2, arg3, arg4 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20) { return dispatch(new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20 }); }
        public override object invoke(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20, params object[] args)
        {
            object[] a = new object[20 + args.Length];
            object[] f = { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20 };
            f.CopyTo(a, 0);
            args.CopyTo(a, 20);
            return dispatch(a);
        }
        public override object applyTo(ISeq args)
        {
            int req = getRequiredArity();
            // This checks against 20 rather than the required arity, so any apply with up to 20
            // arguments is realized into an array and its rest arrives as a fresh ArraySeq.
            // Clojure's RestFn hands the caller's own seq tail to doInvoke.
            if (RT.boundedLength(args, 20) <= 20) return applyToHelper(this, args);
            object[] a = new object[req];
            for (int i = 0; i < req; i++) { a[i] = args.first(); args = args.next(); }
            return call(a, args);
        }
        object dispatch(object[] a)
        {
            int req = getRequiredArity();
            if (a.Length < req) return throwArity(a.Length);
            ISeq rest = null;
            if (a.Length > req)
            {
                object[] r = new object[a.Length - req];
                System.Array.Copy(a, req, r, 0, r.Length);
                rest = ArraySeq.create(r);
            }
            return call(a, rest);
        }
        object call(object[] a, ISeq rest)
        {
            switch (getRequiredArity())
            {
                case 0: return doInvoke(rest);
                case 1: return doInvoke(a[0], rest);
                case 2: return doInvoke(a[0], a[1], rest);
                case 3: return doInvoke(a[0], a[1], a[2], rest);
                case 4: return doInvoke(a[0], a[1], a[2], a[3], rest);
                case 5: return doInvoke(a[0], a[1], a[2], a[3], a[4], rest);
                case 6: return doInvoke(a[0], a[1], a[2], a[3], a[4], a[5], rest);
                case 7: return doInvoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], rest);
                case 8: return doInvoke(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], rest);
                // Only required arities up to 8 have doInvoke overloads, so a RestFn with more
                // required parameters always throws here, while Clojure's RestFn has overloads up
                // to 20 required arguments.
                default: return throwArity(a.Length);
            }
        }
    }

    public class ArityException : ArgumentException
    {
        public readonly int actual;
        public readonly string name;
        public ArityException(int actual, string name)
            : base("Wrong number of args (" + actual + ") passed to: " + name)
        {
            this.actual = actual;
            this.name = name;
        }
    }
}
