/*
 * Serializable sealed holder for the system's current time as a long, in the Basic pull group.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.SystemContext {
	[Serializable]
	public sealed class SystemInfo {
		[CommField("system/now", null, PullGroup.Basic)] public long systemNow;
	}
}
