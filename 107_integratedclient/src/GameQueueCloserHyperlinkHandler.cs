/*
 * Builds a fixed reply for a hyperlink handler: a map whose :data-sync vector holds one {:op-id
 * :op-id/cancel-multi-queue} request and whose :hyperlink entry is a link of type
 * game-server-action with :action :stop-queue. Neither argument is read, so every call returns an
 * equal map built from the keywords interned in the static constructor.
 */
using clojure.lang;
#pragma warning disable 109,1591

public class GameQueueCloserHyperlinkHandler : AFunction
{
	internal static Keyword HyperlinkTypeKey;
	
	internal static Keyword GameServerActionTypeKey;
	
	internal static Keyword CancelMultiQueueOpIdKey;
	
	internal static Keyword DataSyncKey;
	
	internal static Keyword StopQueueKey;
	
	internal static Keyword ActionKey;
	
	internal static Keyword HyperlinkKey;
	
	internal static Keyword OpIdKey;
	static GameQueueCloserHyperlinkHandler() {
		HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
		GameServerActionTypeKey = Keyword.intern("hyperlink.type", "game-server-action");
		CancelMultiQueueOpIdKey = Keyword.intern("op-id", "cancel-multi-queue");
		DataSyncKey = Keyword.intern(null, "data-sync");
		StopQueueKey = Keyword.intern(null, "stop-queue");
		ActionKey = Keyword.intern(null, "action");
		HyperlinkKey = Keyword.intern(null, "hyperlink");
		OpIdKey = Keyword.intern(null, "op-id");
	}
	
	public GameQueueCloserHyperlinkHandler()
		: base() {
	}
	
	
	/// <summary>
	/// ctx and args are ignored, and the map is rebuilt on every call. Example: any (ctx, args)
	/// pair yields {:data-sync [{:op-id :op-id/cancel-multi-queue}] :hyperlink {:hyperlink/type
	/// :hyperlink.type/game-server-action :action :stop-queue}}.
	/// </summary>
	public APersistentMap invokeTyped(object ctx, object args) {
		return (APersistentMap)RT.mapUniqueKeys(DataSyncKey, ((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(OpIdKey, CancelMultiQueueOpIdKey)) })), HyperlinkKey, ((APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKey, GameServerActionTypeKey, ActionKey, StopQueueKey)));
	}
	
	public override object invoke(object ctx, object args) {
		return invokeTyped(ctx, args);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
