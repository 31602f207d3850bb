/*
 * Registers GameQueueStrategyHyperlinkHandler under the :hyperlink.type/game-queue-strategy
 * dispatch value of the open-hyperlink multimethod.
 */
using clojure.lang;
#pragma warning disable 109,1591

namespace nornerio.integrated_client.design
{
	public static class field_queue_expr_21
	{
		public static void eval()
		{
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "game-queue-strategy"), new GameQueueStrategyHyperlinkHandler());
		}
	}
}
