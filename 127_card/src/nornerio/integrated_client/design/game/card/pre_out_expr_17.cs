/*
 * Defines system-map in the pre-out namespace as a map whose :event-fns entry maps the keyword
 * :op-id/advance-game to on-advance-game's function. eval runs InitVar, which binds that map as
 * the var's root and then sets source-location metadata on it.
 */
using System;

using clojure.lang;
#pragma warning disable 109

namespace nornerio.integrated_client.design.game.card
{
	public static class pre_out_expr_17
	{
		public static void eval()
		{			
			InitVar();			
		}
		

private static void InitVar()
{
					// getRawRoot copies on-advance-game's root at this moment, so that var must be
					// bound first, and later rebinding it leaves this map unchanged.
					Var systemMapVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "system-map");systemMapVar.bindRoot((APersistentMap)RT.mapUniqueKeys(new Object[]    {
Keyword.intern(null, "event-fns"), (APersistentMap)RT.mapUniqueKeys(new Object[]    {
Keyword.intern("op-id", "advance-game"), RT.var("nornerio.integrated-client.design.game.card.pre-out","on-advance-game").getRawRoot()
})
}));systemMapVar.setMeta((IPersistentMap)/*meta*/(APersistentMap)RT.mapUniqueKeys(new Object[]    {
Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new Object[]    {
Keyword.intern(null, "start-line"), 231
, 
Keyword.intern(null, "start-column"), 2
, 
Keyword.intern(null, "end-line"), 232
, 
Keyword.intern(null, "end-column"), 54
})
, 
Keyword.intern(null, "column"), 2
, 
Keyword.intern(null, "line"), 231
, 
Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"
}));}
}
}
