/*
 * Sets up the two CardsType factory vars in nornerio.eqw.core. It first gives ->CardsType and
 * map->CardsType metadata marking them as declared and imports CardsType into the current
 * namespace. It then binds each var's root to a new factory instance and attaches arglists and doc
 * metadata. The positional var gets CardsTypeFactory, and the map var gets CardsTypeMapFactory.
 */
namespace nornerio.eqw
{
    using System.Collections;
    using clojure.lang;
    using nornerio.eqw.core;
    
    public static class core_expr_54
    {
        
        public static void eval()
        {
            RT.var("nornerio.eqw.core", "->CardsType").setMeta(RT.mapUniqueKeys(Keyword.intern(null, "declared"), Magic.Constants.True, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
            RT.var("nornerio.eqw.core", "map->CardsType").setMeta(RT.mapUniqueKeys(Keyword.intern(null, "declared"), Magic.Constants.True, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
            // Imports into Compiler.CurrentNamespace, that is, whichever namespace is current when
            // eval runs, so the short name CardsType resolves there.
            Compiler.CurrentNamespace.importClass(typeof(CardsType));
            Var positionalFactory = RT.var("nornerio.eqw.core", "->CardsType");
            positionalFactory.bindRoot(new CardsTypeFactory());
            // The arglist lists the three fields in the same order as CardsType.getBasis and the
            // CardsTypeFactory parameters.
            positionalFactory.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "require-cnt"), Symbol.intern(null, "type-name"), Symbol.intern(null, "pred")) }), Keyword.intern(null, "doc"), "Positional factory function for class nornerio.eqw.core.CardsType.", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
            Var mapFactory = RT.var("nornerio.eqw.core", "map->CardsType");
            // The map factory takes one argument: a map, or any collection that into can pour into
            // one.
            mapFactory.bindRoot(new CardsTypeMapFactory());
            mapFactory.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "m__23527__auto__")) }), Keyword.intern(null, "doc"), "Factory function for class nornerio.eqw.core.CardsType, taking a map of keywords to field values.", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
        
    }
}
