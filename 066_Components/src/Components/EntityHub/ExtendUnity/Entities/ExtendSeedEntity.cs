/*
 * Seed helpers tag a PropAndRewardObject with a SeedHyperlink for the given seedId when
 * registering it. Lookups use a fresh SeedHyperlink with the same seedId and skip entities whose
 * Unity objects were destroyed, and GetSeed reads the PropAndRewardObject back from an entity.
 */
using System.Collections.Generic;
using Components.EntityHub.ExtendUnity;
using Components.Prop;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.EntityHub.ExtendUnity.Entities
{
	public static class ExtendSeedEntity
	{
		/// <summary>
		/// 给实体挂接Seed特征
		/// </summary>
		public static IEntity RegisterSeed(this IEntityHub entityHub, string seedId, PropAndRewardObject seed, params object[] contexts)
		{
			return entityHub.RegisterUnityObject(new SeedHyperlink() { seedId = seedId }, seed, contexts);
		}

		public static IEnumerable<IEntity> FindSeedEntity(this IEntityHub entityHub, string seedId)
		{
			return entityHub.FindSafeUnityEntities(new SeedHyperlink() { seedId = seedId });
		}

		public static PropAndRewardObject GetSeed(this IEntity entity)
		{
			return entity.GetUnityComponent<PropAndRewardObject>();
		}
	}
}
