/*
 * Reports a button click to the server as an event carrying the button id, which is also used as
 * the statistic id, and the button text.
 */
using System;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;
using UniRx;

namespace Components.ServerEvent {
	public static class ClientClickButtonEventComm {
		public static void SendClickButtonEvent(string buttonId, string buttonText, Action callback=null) {
			ClientSendEventComm.SendEvent(new[] {
				Tuple.Create(EdnHelper.ParseKw("type"), Keyword.Action.ClickButton),
				Tuple.Create(EdnHelper.ParseKw("button-id"), EdnHelper.ParseKw(buttonId)),
				Tuple.Create(EdnHelper.ParseKw("event/statistic-id"), Edn.NewEString(buttonId)),
				Tuple.Create(EdnHelper.ParseKw("button-text"), Edn.NewEString(buttonText)),
			})
			.Subscribe(resp => {
				// A reply with a false result or a send error is only logged; the callback still
				// runs in both cases, so callers always get it.
				if (!resp.result) {
					DebugWrapper.LogError("SendClickButtonEvent " + buttonId + ", server have failed resp!");
				}
				callback?.Invoke();
			}, exp => {
				DebugWrapper.LogExceptionWithExtraMessage(exp, "发送客户端按钮点击上报事件失败");
				callback?.Invoke();
			});
		}
	}
}
