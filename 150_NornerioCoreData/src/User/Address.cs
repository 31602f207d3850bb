/*
 * Serializable sealed record holding only an address id string, in the Basic pull group.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.User {
	[Serializable]
	public sealed class Address {
		[CommField("address/id", null, PullGroup.Basic)] public string id;

	}
}
