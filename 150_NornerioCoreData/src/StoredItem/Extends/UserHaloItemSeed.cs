/*
 * Serializable simple item seed for a halo, holding description text, a HaloUIType, a HaloType,
 * and a HaloCondition paired with a long ConditionValue; every field is Public.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Extends.Halo;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserHaloItemSeed : UserSimpleItemSeed {
		[CommField("store/description", null, PullGroup.Public)] public string Desc;
		[CommField("appearance/halo-ui", null, PullGroup.Public)] public HaloUIType HaloUiType;
		[CommField("halo/condition", null, PullGroup.Public)] public HaloCondition Condition;
		/// <summary>
		/// Uses the generic condition/value key rather than a halo-prefixed one.
		/// </summary>
		[CommField("condition/value", null, PullGroup.Public)] public long ConditionValue;
		[CommField("halo/type", null, PullGroup.Public)] public HaloType HaloType;
	}
}
