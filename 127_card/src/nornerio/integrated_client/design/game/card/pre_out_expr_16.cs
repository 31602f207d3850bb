/*
 * Registers the function var areas-with-per-out-cards in the
 * nornerio.integrated-client.design.game.card.pre-out namespace. eval runs InitVar, which looks up
 * or creates the var through RT.var, binds its root to a new PreOutCardsUpdateFn and then attaches
 * metadata describing its argument list and source location.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;

using clojure.lang;
#pragma warning disable 109

namespace nornerio.integrated_client.design.game.card
{
	public static class pre_out_expr_16
	{
		public static void eval()
		{			
			InitVar();			
		}
		

private static void InitVar()
{
					// The arglists entry describes one three-argument form: a map destructured
					// with :keys [db-kv], then event, then card-areas.
					Var areasVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "areas-with-per-out-cards");areasVar.bindRoot(/*function*/new PreOutCardsUpdateFn());areasVar.setMeta((IPersistentMap)/*meta*/(APersistentMap)RT.mapUniqueKeys(new Object[]    {
Keyword.intern(null, "arglists"), 
PersistentList.create((IList)/*quote*/new Object[]    {
(APersistentVector)RT.vector(new Object[]    {
(APersistentMap)RT.mapUniqueKeys(new Object[]    {
Keyword.intern(null, "keys"), (APersistentVector)RT.vector(new Object[]    {
Symbol.intern(null, "db-kv")})
})
, 
Symbol.intern(null, "event"), 
Symbol.intern(null, "card-areas")
})})
, 
Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new Object[]    {
Keyword.intern(null, "start-line"), 202
, 
Keyword.intern(null, "start-column"), 2
, 
Keyword.intern(null, "end-line"), 227
, 
Keyword.intern(null, "end-column"), 20
})
, 
Keyword.intern(null, "column"), 2
, 
Keyword.intern(null, "line"), 202
, 
Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"
}));}
}
}
