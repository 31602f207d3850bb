/*
 * Defines the vars of nornerio.client.db-context. DbContextMeta.Def binds a var to a function
 * object and sets its doc and, when names are given, a single arglist; each db_context_expr class
 * makes one such call. db_context_expr_11 then builds system-map from vars defined before it: two
 * db readers wrapped by Cached, one id generator and the :db-tx effect.
 * EntityIdGeneratorFn.invokeTyped makes the generator that system-map uses.
 */
using System;
using clojure.lang;

public sealed partial class EntityIdGeneratorFn
{
    /// <summary>
    /// A new id generator: each call gives the next number, from 1.
    /// </summary>
    public IObj invokeTyped()
    {
        Incrementer next = new Incrementer();
        // Each call builds a separate Incrementer with its own counter, so ids are unique only
        // within one generator; the starting 0 is a long.
        next.CounterAtom = ((IFn)AtomVar.getRawRoot()).invoke((object)0L);
        return next;
    }
}

namespace nornerio.client
{
    static class DbContextMeta
    {
        internal static void Def(string name,object root,string[] args,string doc)
        {
            // RT.var creates the namespace and the var when they don't exist yet.
            Var v = RT.var("nornerio.client.db-context",name);
            v.bindRoot(root);
            // A null args gives doc only; an empty array, as mk-entity-id-generator passes, still
            // gives the arglists ([]).
            v.setMeta(args == null ? RT.mapUniqueKeys(Keyword.intern(null,"doc"),doc) : RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create(new object[]{RT.vector(Array.ConvertAll(args,n => (object)Symbol.intern(null,n)))}),Keyword.intern(null,"doc"),doc));
        }
        internal static object Cached(object f,object focus)
        {
            IFn cache = (IFn)RT.var("zalnotia.fun-map.wrapper","cache-wrapper").getRawRoot();
            IFn trace = (IFn)RT.var("zalnotia.fun-map.wrapper","trace-wrapper").getRawRoot();
            IFn fun = (IFn)RT.var("zalnotia.fun-map.wrapper","fun-wrapper").getRawRoot();
            // Wrapping runs from inner to outer: fun-wrapper on f, trace-wrapper with nil as its
            // second argument, then cache-wrapper with focus.
            return cache.invoke(trace.invoke(fun.invoke(f),null),focus);
        }
    }
    public static class db_context_expr_1
    {
        public static void eval() { DbContextMeta.Def("update-cons",new ConsAccumulator(),new[]{"old","value"},"Puts value in front of old."); }
    }
    public static class db_context_expr_2
    {
        public static void eval() { DbContextMeta.Def("update-append",new ConjVectorAccumulator(),new[]{"old","value"},"Puts value at the end of old, as a vector."); }
    }
    public static class db_context_expr_3
    {
        public static void eval() { DbContextMeta.Def("execute-kv-tx",new TxOpMapper(),new[]{"kvs","tx"},"Runs one key-value op (:db/assoc, :db/assoc-in, :db/append-in, :db/cons-in) on kvs."); }
    }
    public static class db_context_expr_4
    {
        public static void eval() { DbContextMeta.Def("recursively-merge",new RecursiveMerger(),new[]{"old","new"},"Merges maps, and maps inside them; otherwise new wins."); }
    }
    public static class db_context_expr_5
    {
        public static void eval() { DbContextMeta.Def("execute-entity-tx",new EntityTxNormalizer(),new[]{"entities","f-new-id","tx"},"Merges the entity tx into the entity of its :entity-id, or stores it under a new id."); }
    }
    public static class db_context_expr_6
    {
        public static void eval() { DbContextMeta.Def("execute-db-txs",new EntityTxReducer(),new[]{"db","f-new-id","txs"},"Runs the txs on db: maps on :entities, ops on :kvs."); }
    }
    public static class db_context_expr_7
    {
        public static void eval() { DbContextMeta.Def("execute-db-tx!",new DbTxSubmitter(),new[]{"system","txs"},"The :db-tx effect: runs the txs on the system's :db."); }
    }
    public static class db_context_expr_8
    {
        public static void eval() { DbContextMeta.Def("db-entity",new EntitiesLookup(),new[]{"db","id"},"The entity of id."); }
    }
    public static class db_context_expr_9
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.client.db-context","db-kv");
            v.bindRoot(new KvLookupFn());
            // Two arglists, [db k] and [db k & ks], where Def can write only one, so this var is
            // set up by hand.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create(new object[]{RT.vector(Symbol.intern(null,"db"),Symbol.intern(null,"k")),RT.vector(Symbol.intern(null,"db"),Symbol.intern(null,"k"),Symbol.intern(null,"&"),Symbol.intern(null,"ks"))}),Keyword.intern(null,"doc"),"The value of k in the key-value store, or of the path k ks."));
        }
    }
    public static class db_context_expr_10
    {
        public static void eval() { DbContextMeta.Def("mk-entity-id-generator",new EntityIdGeneratorFn(),new string[0],"A fn giving 1, 2, 3... on its calls."); }
    }
    public static class db_context_expr_11
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.client.db-context","system-map");
            // Built once at load. The generator is created here, so everything using this
            // system-map shares one id sequence. :effect-fns holds the root that execute-db-tx!
            // had at that moment, so db_context_expr_7 and db_context_expr_10 must run before
            // this, and a later rebinding of either var is not seen.
            v.bindRoot(((IFn)RT.var("zalnotia.fun-map","fun-map").getRawRoot()).invoke(RT.mapUniqueKeys(
                Keyword.intern(null,"db-kv"),DbContextMeta.Cached(new DbKvPartial(),new DbExtractor()),
                Keyword.intern(null,"db-entity"),DbContextMeta.Cached(new DbEntityPartial(),new DbKeyExtractor()),
                Keyword.intern(null,"db-new-entity-id"),((IFn)RT.var("nornerio.client.db-context","mk-entity-id-generator").getRawRoot()).invoke(),
                Keyword.intern(null,"effect-fns"),RT.mapUniqueKeys(Keyword.intern(null,"db-tx"),RT.var("nornerio.client.db-context","execute-db-tx!").getRawRoot()))));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null,"doc"),"The db part of a system: :db-kv and :db-entity read the :db, the :db-tx effect writes it."));
        }
    }
}
