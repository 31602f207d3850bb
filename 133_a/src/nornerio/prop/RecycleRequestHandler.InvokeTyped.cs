/*
 * Checks a recycle request step by step and stops at the first failing assert-ex. It then returns
 * a response map without writing anything itself: the status change is returned as a cas entry
 * under :db and merged with each recycle reward's effects.
 */
namespace nornerio.prop
{
	public partial class RecycleRequestHandler : clojure.lang.AFunction
	{
		/// <summary>
		/// Recycles the prop :prop/id of :user/name: the prop must exist, belong to the user, be ok
		/// and have recycling enabled. Its status moves from ok to waiting (by cas, so a prop is
		/// recycled once) and each recycle reward adds its effects, given the :recycle/context.
		/// </summary>
		public global::clojure.lang.APersistentMap invokeTyped(object context, object request)
		{
			object contextIsSeq = ((global::clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(context);
			object contextMap = ((contextIsSeq is bool ? (bool) contextIsSeq : contextIsSeq != null) ? ((object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn) SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq) context))) : context);
			object propById = global::clojure.lang.RT.get(contextMap, Prop);
			object requestIsSeq = ((global::clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(request);
			object requestMap = ((requestIsSeq is bool ? (bool) requestIsSeq : requestIsSeq != null) ? ((object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn) SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq) request))) : request);
			object propId = global::clojure.lang.RT.get(requestMap, PropId);
			object userName = global::clojure.lang.RT.get(requestMap, UserName);
			object recycleContext = global::clojure.lang.RT.get(requestMap, RecycleContext);
			// eid pairs the PropId key with the requested id. It is used both as the cas target
			// and as the response's entity id.
			object eid = global::clojure.lang.RT.vector(PropId, propId);
			// The context's Prop value is called as a function of the id; a nil result fails the
			// next check.
			object prop = ((global::clojure.lang.IFn) propById).invoke(propId);
			global::clojure.lang.IFn assertEx = ((global::clojure.lang.IFn) AssertExVar.getRawRoot());
			assertEx.invoke(prop, global::clojure.lang.RT.mapUniqueKeys(Reason, NotFound, PropId, propId));
			// Order matters: the owner and status are read only after the existence check, so a
			// missing prop is reported as not found rather than as not owned.
			object owner = global::clojure.lang.RT.get(prop, PropOwner);
			assertEx.invoke(((global::clojure.lang.IFn) EqualVar.getRawRoot()).invoke(userName, owner), global::clojure.lang.RT.mapUniqueKeys(Reason, NotOwner, PropOwner, owner, UserName, userName));
			object status = global::clojure.lang.RT.get(prop, PropStatus);
			// The status read here is reused as the cas's expected value, so the cas applies only
			// while the prop still has that status.
			assertEx.invoke(((global::clojure.lang.IFn) EqualVar.getRawRoot()).invoke(StatusOk, status), global::clojure.lang.RT.mapUniqueKeys(Reason, StatusNotOk, PropStatus, status));
			object recycle = global::clojure.lang.RT.get(prop, PropRecycle);
			assertEx.invoke(global::clojure.lang.RT.get(recycle, RecycleEnabled), global::clojure.lang.RT.mapUniqueKeys(Reason, CannotRecycle, PropId, propId));
			SeedRewardEffectClosure rewardEffect = new SeedRewardEffectClosure();
			rewardEffect.prop = prop;
			rewardEffect.context = contextMap;
			rewardEffect.FieldMap = recycleContext;
			object rewardEffects = ((global::clojure.lang.IFn) MapVar.getRawRoot()).invoke(rewardEffect, global::clojure.lang.RT.get(recycle, RecycleRewards));
			// apply merge-with concat joins the :db map with each reward's effect map, with the
			// cas first. For example, {:db [c]} and {:db [r]} give {:db (c r)}. With no rewards,
			// only the cas remains.
			object effects = ((global::clojure.lang.IFn) ApplyVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot(), global::clojure.lang.RT.mapUniqueKeys(Db, global::clojure.lang.RT.vector(global::clojure.lang.RT.vector(CasFn, eid, PropStatus, status, StatusWaiting))), rewardEffects);
			return ((global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(Response, global::clojure.lang.RT.mapUniqueKeys(EntityId, eid), Effects, effects));
		}
	}
}
