/*
 * Sets the root of nornerio.dynamic-ui/system-map to a zalnotia fun-map and attaches its
 * documentation. Four keys, :dynamic-ui, :dynamic-ui-list, :dynamic-entity and
 * :dynamic-entity-list, each hold a function object passed through fun-wrapper, then
 * trace-wrapper, then cache-wrapper together with a second object. :event-fns maps event ids to
 * handler functions. The doc metadata states that the map depends on context values db-kv,
 * f-new-ui-id and f-ui-time, that ui-time events clear stale UI/3D entities, and that the list
 * keys yield vectors of maps carrying :start-at and :end-at.
 */
using System;
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
namespace nornerio {
public static class dynamic_ui_expr_9 {
public static void InstallSystemMap()
{
// RT.var interns the var when absent, so this can run before the Clojure namespace defines it.
clojure.lang.Var systemMap = clojure.lang.RT.var("nornerio.dynamic-ui", "system-map");
// Each call builds new wrapper objects and replaces the previous root wholesale. The wrappers nest
// with fun innermost, then trace, then cache outermost.
systemMap.bindRoot(((clojure.lang.IFn)(clojure.lang.RT.var("zalnotia.fun-map", "fun-map").getRawRoot())).invoke((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "dynamic-ui"), ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new DynamicUiLookup()),null),new DbKvVectorSelector())
,clojure.lang.Keyword.intern(null, "dynamic-ui-list"), ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new SortedUiValues()),null),new DynamicUiVectorSelector())
,clojure.lang.Keyword.intern(null, "dynamic-entity"), ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new DynamicEntityLookup()),null),new DbKvVectorWrapper())
,clojure.lang.Keyword.intern(null, "dynamic-entity-list"), ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new DynamicEntityValues()),null),new DynamicEntityVector())
,clojure.lang.Keyword.intern(null, "event-fns"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("event-id", "ui-time"),clojure.lang.RT.var("nornerio.dynamic-ui", "clear-invalid-entity").getRawRoot()
,clojure.lang.Keyword.intern("event-id", "input-end-edit"),clojure.lang.RT.var("nornerio.dynamic-ui", "on-input-end-edit").getRawRoot()
)
)));
// Metadata is set after binding and holds the doc string plus the source position keys :line,
// :column and :source-span.
systemMap.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "doc")
,"依赖context：db-kv f-new-ui-id f-ui-time\n   集成API：\n   - 更新时间，清理过时的UI/3D实体\n      {:event-id :event-id/ui-time :time 123456789000} ;当前时间，毫秒时间戳。\n   - 查询UI/3D实体\n      (:dynamic-ui-list system-map)\n      ;=> [{:ui-id :ui-id/xx :ui {} :start-at 0 :end-at 1000}]\n      (:dynamic-entity-list system-map)\n      ;=> [{:entity-id :entity-id/xx :entity {} :start-at 0 :end-at 1000}]\n   "
,clojure.lang.Keyword.intern(null, "source-span")
,clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"),Int32.Parse("87")
,clojure.lang.Keyword.intern(null, "start-column"),Int32.Parse("2")
,clojure.lang.Keyword.intern(null, "end-line"),Int32.Parse("104")
,clojure.lang.Keyword.intern(null, "end-column"),Int32.Parse("74")
)
,clojure.lang.Keyword.intern(null, "column"),Int32.Parse("2")
,clojure.lang.Keyword.intern(null, "line"),Int32.Parse("87")
,clojure.lang.Keyword.intern(null, "file"),"/build/src/nornerio/dynamic_ui.clj"
));
return;
}
}
}
