/*
 * Sends the user's reply to an interactive request back to its sender as one InteractiveRespond
 * action. The opener returns a completed task.
 */
using System;
using System.Threading.Tasks;
using Components.ServerEvent;
using Components.ServerEvent.Scripts.Handler;
using Nornerio.CoreData;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using UnityEngine;

namespace Components.HyperlinkOpeners {
	public class InteractiveResponseHyperlinkOpener : AHyperlinkOpener<InteractiveResponseHyperlink>, IHyperlink {
		public override Task<InteractiveResponseHyperlink> OpenAsync(InteractiveResponseHyperlink hyperlink)
		{
			// Sends the reply to hyperlink.Owner's user name. The interactive type and respond
			// type are sent as keywords built from their bind names, and Duration and Interval as
			// EDN integers.
			ClientSendEventComm.UploadAction(Keyword.Action.InteractiveRespond, 
				hyperlink.InteractiveType.GetBindName(), 
				null,
				Tuple.Create(EdnHelper.ParseKw("event/to"), hyperlink.Owner.userName.ToEString()),
				Tuple.Create(EdnHelper.ParseKw("interactive/type"), EdnHelper.ParseKw(hyperlink.InteractiveType.GetBindName())),
				Tuple.Create(EdnHelper.ParseKw("respond/type"), EdnHelper.ParseKw(hyperlink.RespondType.GetBindName())),
				Tuple.Create(EdnHelper.ParseKw("interactive/duration"), Zalnotia.Edn.NewEInteger(hyperlink.Duration)),
				Tuple.Create(EdnHelper.ParseKw("effect-show/interval"), Zalnotia.Edn.NewEInteger(hyperlink.Interval)));
			return Task.FromResult(hyperlink);
		}
	}
}
