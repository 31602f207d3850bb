/*
 * Binds each public var of nornerio.event to a fn instance and sets its metadata to :arglists and
 * :doc, with one static class per var whose eval does that work. The fns reach one another through
 * these vars at call time; for example, query-state's FindRouteInApps reads parse-routes through
 * its var. Every eval here must therefore have run before any of these fns is called. Each eval
 * makes a new instance, so running one twice binds the var to a fresh fn.
 */
using clojure.lang;

namespace nornerio
{
public static class event_expr_3 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "mk-record-handler");
        v.bindRoot(new EffectHandlerFactory());
        // mapUniqueKeys takes alternating keys and values, so :arglists and :doc each appear once.
        // The arglists are a list of symbol vectors, here just [app].
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "app"))}), Keyword.intern(null, "doc"), "Builds the (topic record) handler of an app: the processor of its :app-type runs on each record with the app merged with (context-fn), and its result goes through effect; a throw goes to :ex-handler"));
    }
}
public static class event_expr_4 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "consume-topic");
        v.bindRoot(new TopicHandlerFactory());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "handler"), Symbol.intern(null, "topics"))}), Keyword.intern(null, "doc"), "Wraps handler into a fn of one {:topic :record} message that calls (handler topic record) only for the topics keyed in topics"));
    }
}
public static class event_expr_5 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "parse-route");
        v.bindRoot(new RouteMatcher());
        // The arglist [api uri] names a single api, whereas parse-routes below takes [apis uri].
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "api"), Symbol.intern(null, "uri"))}), Keyword.intern(null, "doc"), "Matches uri against the api's :route, segment by segment (a :segment matches any), and gives its :key with each placeholder replaced by its uri segment, or nil"));
    }
}
public static class event_expr_6 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "parse-routes");
        v.bindRoot(new FindMatchingApi());
        // RoutesForUri reads this var at call time, passing the value at [:config :query-state
        // :apis] and the uri, so binding a new fn here changes how query-state routes.
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "apis"), Symbol.intern(null, "uri"))}), Keyword.intern(null, "doc"), "The key of the first api whose route matches uri"));
    }
}
public static class event_expr_7 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "query-state");
        v.bindRoot(new FindRouteInApps());
        // FindRouteInApps takes apps first and uri second, the same order as [apps uri].
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "apps"), Symbol.intern(null, "uri"))}), Keyword.intern(null, "doc"), "The state of the first app whose :query-state :apis route matches uri, read through its :get-state"));
    }
}
public static class event_expr_8 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "register-key");
        v.bindRoot(new AppKeyOf());
        // The arglist names the parameter config, while AppKeyOf calls it app. Either way the map
        // passed in must hold :app-type and :app-name. Arglists are metadata only and have no
        // effect on how the fn is called.
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "config"))}), Keyword.intern(null, "doc"), "The key an app runs under: :app-type/app-name"));
    }
}
public static class event_expr_9 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "stream-app");
        v.bindRoot(new TopicSubscriber());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "system"), Symbol.intern(null, "config"))}), Keyword.intern(null, "doc"), "Starts one app of the system: its state, its record handler registered on its input topics; gives the app map"));
    }
}
public static class event_expr_10 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "now");
        v.bindRoot(new UnixTimeMillis());
        // The list holds one empty vector, which records the zero-argument call (now).
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector()}), Keyword.intern(null, "doc"), "Milliseconds since the Unix epoch"));
    }
}
public static class event_expr_11 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "register");
        v.bindRoot(new AddWatchFunction());
        // register and unregister below take the same agent and key, so a watch added under a key
        // is removed by passing that same key again.
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "agent"), Symbol.intern(null, "key"), Symbol.intern(null, "handler"))}), Keyword.intern(null, "doc"), "Watches agent under key, handing each new value to handler"));
    }
}
public static class event_expr_12 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "unregister");
        v.bindRoot(new RemoveWatchFunction());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "agent"), Symbol.intern(null, "key"))}), Keyword.intern(null, "doc"), "Removes the watch of agent under key"));
    }
}
public static class event_expr_13 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "publish");
        v.bindRoot(new AgentPublisher());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "agent"), Symbol.intern(null, "topic"), Symbol.intern(null, "record"))}), Keyword.intern(null, "doc"), "Sends {:topic topic :record record} to agent"));
    }
}
public static class event_expr_14 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "system");
        v.bindRoot(new CreateEventSystem());
        // The single empty vector records that system is called with no arguments.
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector()}), Keyword.intern(null, "doc"), "A new event system: the record agent, the atom of running apps, the clock and the register, unregister, publish and query-state fns"));
    }
}
public static class event_expr_15 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "publish-record");
        // publish-record takes the system, whereas publish above takes an agent directly.
        v.bindRoot(new PublishFunction());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "system"), Symbol.intern(null, "topic"), Symbol.intern(null, "record"))}), Keyword.intern(null, "doc"), "Publishes record on topic; gives the system"));
    }
}
public static class event_expr_16 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "load");
        // load is interned in nornerio.event itself. LibraryRequirer's :exclude [load] keeps
        // clojure.core/load from being referred there, so the name maps to this var.
        v.bindRoot(new StreamAppStarter());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "system"), Symbol.intern(null, "config"))}), Keyword.intern(null, "doc"), "Checks config against the spec of its :app-type and starts the app; gives the system"));
    }
}
public static class event_expr_17 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "unload");
        v.bindRoot(new UnregisterFunction());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "system"), Symbol.intern(null, "config"))}), Keyword.intern(null, "doc"), "Stops the app of config, if it runs; gives the system"));
    }
}
public static class event_expr_18 {
    public static void eval() {
        Var v = RT.var("nornerio.event", "query");
        // query takes a system and a uri, whereas query-state above takes a collection of apps.
        v.bindRoot(new QueryStateFunction());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "system"), Symbol.intern(null, "uri"))}), Keyword.intern(null, "doc"), "The state the first app whose route matches uri holds under the route's key"));
    }
}
}
