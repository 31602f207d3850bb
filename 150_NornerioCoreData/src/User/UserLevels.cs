/*
 * Serializable set of eighteen UserLevel entries, one under the all key and one per game code,
 * each a separate reference in the Basic pull group.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.User {
	[Serializable]
	public sealed class UserLevels {
		/// <summary>
		/// All sits under the plain all key; each other entry is named by an uppercase code whose
		/// key is its lowercase form, for example PDK15 under pdk15.
		/// </summary>
		[CommField("all", null, PullGroup.Basic)] public UserLevel All;
		[CommField("phz", null, PullGroup.Basic)] public UserLevel PHZ;
		[CommField("hgw", null, PullGroup.Basic)] public UserLevel HGW;
		[CommField("byzp", null, PullGroup.Basic)] public UserLevel BYZP;
		[CommField("csmj", null, PullGroup.Basic)] public UserLevel CSMJ;
		[CommField("ncmj", null, PullGroup.Basic)] public UserLevel NCMJ;
		[CommField("zzmj", null, PullGroup.Basic)] public UserLevel ZZMJ;
		[CommField("hzzzmj", null, PullGroup.Basic)] public UserLevel HZZZMJ;
		[CommField("pdk", null, PullGroup.Basic)] public UserLevel PDK;
		[CommField("pdk15", null, PullGroup.Basic)] public UserLevel PDK15;
		[CommField("prisavio", null, PullGroup.Basic)] public UserLevel PRISAVIO;
		[CommField("sdh", null, PullGroup.Basic)] public UserLevel SDH;
		[CommField("edh", null, PullGroup.Basic)] public UserLevel EDH;
		[CommField("eqw", null, PullGroup.Basic)] public UserLevel EQW;
		[CommField("ncgz", null, PullGroup.Basic)] public UserLevel NCGZ;
		[CommField("welbeno", null, PullGroup.Basic)] public UserLevel WELBENO;
		[CommField("ddz", null, PullGroup.Basic)] public UserLevel DDZ;
		/// <summary>
		/// Each entry is its own field with its own key, so another game needs a new field here.
		/// </summary>
		[CommField("gd", null, PullGroup.Basic)] public UserLevel GD;
	}
}
