/*
 * Registers GameQueueHyperlinkHandler as the open-hyperlink multimethod's method for the
 * :hyperlink.type/game-queue dispatch value.
 */
using clojure.lang;
#pragma warning disable 109,1591

namespace nornerio.integrated_client.design
{
	public static class field_queue_expr_20
	{
		public static void eval()
		{
			((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "game-queue"), new GameQueueHyperlinkHandler());
		}
	}
}
