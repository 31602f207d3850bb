/*
 * Adds GameQueueCloserHyperlinkHandler to the open-hyperlink multimethod for the
 * :hyperlink.type/game-queue-closer dispatch value.
 */
using clojure.lang;
#pragma warning disable 109,1591

namespace nornerio.integrated_client.design
{
	public static class field_queue_expr_22
	{
		public static void eval()
		{
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "game-queue-closer"), new GameQueueCloserHyperlinkHandler());
		}
	}
}
