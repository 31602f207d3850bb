using Components.Topic;
using Nornerio.CoreData.Hyperlink;
using System;
using Nornerio.Bamboo.PubSub;
using System.Threading.Tasks;
using UniRx;
using Components.DataCenter;

namespace Components.HyperlinkOpeners
{
	public static class HyperlinkOpenHelper
	{
		/// <summary>
		/// 等战局结束后再打开对应的链接的简易处理方式（在OpenAsync(xxx)时先等待结束战局，再调用hyperlink.OpenAfterGameFinish(OpenAsync），以下为样例：
		/// <code>
		/// public override async Task<OpenPORTALHyperlink> OpenAsync(OpenPORTALHyperlink hyperlink) {
		/// 	// 当服务器战局还没开始（设计为服务器还没联网一直为空闲状态 | 服务器战局结束了）时，向服务器发起打开传送门的请求
		/// 	await hyperlink.OpenAfterGameFinish(x => OpenImmediately(x).ToTask());
		/// 	return hyperlink;
		/// }
		/// private IObservable<OpenPORTALHyperlink> OpenImmediately(OpenPORTALHyperlink hyperlink){
		/// 	yield return SomeFunction;
		/// }
		/// </code>
		/// ！注意：不得使用与OpenAsync(xxx)同款任务来调用OpenAfterGameFinish(x)，会导致任务嵌套，严重会导致死锁
		/// </summary>
		/// <param name="hyperlink">用于传入</param>
		/// <param name="opener">参考OpenAsync，传入要被调用的Func子方法</param>
		/// <returns></returns>
		public static async Task<T> OpenAfterGameFinish<T>(this T hyperlink, Func<T, Task<T>> opener)
		{
			// Opens at once when no match is running. Otherwise the opener is run only after a
			// match-end topic arrives.
			if (App.database.CurrentGameStatus == GameStatus.Idle) return await opener(hyperlink); // 如果不是服务器战局中，那不用等待了，直接打开目标链接

			// 绑定实际打开目标链接方法，为等待服务器战局结束后打开做准备
			var tcs = new TaskCompletionSource<T>();
			// The subscription has to exist before the await. Its callback runs on every match-end
			// topic until disposed, so a second one before disposal would call SetResult twice and
			// throw.
			var waitingTask = App.Topics.Subscribe<EndServerGameTopic>(topic => {
				opener(hyperlink).ContinueWith(t => {
					// A faulted opener is passed on as an exception, so the caller's await
					// rethrows it and does not hang.
					if (t.IsFaulted) tcs.SetException(t.Exception);
					else             tcs.SetResult(t.Result);
				});
			});
			
			// 等待服务器战局结束或者服务器断连打开目标链接后，解绑回调方法
			try{ await tcs.Task; return tcs.Task.Result; } finally { waitingTask.Dispose(); }
		}
	}
}
