/*
 * Serializable level snapshot: the level number, total experience, experience earned within this
 * level, and the experience needed for the upgrade.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.User {
	[Serializable]
	public sealed class UserLevel {
		/// <summary>
		/// Level is an int, while all three experience counters are long.
		/// </summary>
		[CommField("level/value", null, PullGroup.Basic)] public int Level;
		[CommField("level/total-exp", null, PullGroup.Basic)] public long ExpTotal;
		[CommField("level/exp-in-this-level", null, PullGroup.Basic)] public long ExpInThisLevel;
		[CommField("level/exp-need-by-upgrade", null, PullGroup.Basic)] public long ExpNeedForUpgrade;
	}
}
