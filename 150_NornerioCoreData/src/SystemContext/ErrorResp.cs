/*
 * Serializable error response giving an ErrorReason, a message and tip text, plus extra detail:
 * flagged sensitive words, a property's status and owner, and whether recycling is enabled.
 */
using System;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.SystemContext {

	[Serializable]
	public class ErrorResp {
		/// <summary>
		/// The CommField default is ErrorReason.noError rather than null.
		/// </summary>
		[CommField("reason", ErrorReason.noError, PullGroup.Basic)] public ErrorReason errorReason;
		[CommField("error-msg", null, PullGroup.Basic)] public string errorMsg;
		[CommField("error-tip", null, PullGroup.Basic)] public string errorTip;

		[CommField("sensitive/words", null, PullGroup.Basic)] public string[] sensitiveWords;
		[CommField("prop/status", null, PullGroup.Basic)] public PropertyStatus propStatus;
		[CommField("prop/owner", null, PullGroup.Basic)] public string propOwner;
		[CommField("recycle/enable?", null, PullGroup.Basic)] public bool recycleEnable;
	}
}
