/*
 * Tries a list of senders in order for each payload. It stops at the first one that returns
 * Success or Cancelled and otherwise moves on to the next, so when none succeed the last sender's
 * result is returned. The sender array can be swapped at runtime under a lock. After Shutdown,
 * later sends return Cancelled without trying any sender.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityTelemetry;
using UnityTelemetry.StatsD;
using UnityTelemetry.Log;

namespace Components.UniReport.Reporter
{
	/// <summary>
	/// 在多个渠道中尝试发送数据。
	/// 当尝试失败的时候会自动尝试下一条渠道。
	/// 任何渠道返回成功，或者全部渠道都返回失败的时候终止。
	/// 这样做有什么用呢？
	/// 比如 BestHTTP 访问失败，可能代表网站内部关键错误，
	/// 这时候就不应该重试了，而是尝试 TCP 聚合器。
	/// </summary>
	public sealed class FailoverSender : IStatsdSender, System.IDisposable, ILogSender
	{
		
		private ISender[] _senders;
		private readonly object _lock = new object();

		bool _shutdown;

		public FailoverSender(params ISender[] senders)
		{
			_senders = senders ?? throw new ArgumentNullException("senders");
		}

		public void Shutdown()
		{
			this._shutdown = true;
		}

		/// <summary>
		/// 在程序运行中替换发送器，可能会导致一些操作失败，比如正在发送的数据。
		/// 请在必要的时候再使用此功能
		/// </summary>
		public void ReplaceSenders(ISender[] senders)
		{
			var orig = this._senders;
			lock (_lock)
			{
				this._senders = senders;
			}

			foreach (var sender in orig)
			{
				sender?.Dispose();
			}
		}

		/// <summary>
		/// 发送一份关于用户行为的指标。
		/// </summary>
		public async Task<SendResult> SendAsync(
			byte[] data, int offset, int length, CancellationToken cancellationToken
		)
		{
			// The array reference is snapshotted under the lock, so the loop keeps walking the
			// same array even if ReplaceSenders swaps the field meanwhile.
			ISender[] senders;
			lock (_lock)
			{
				senders = _senders;
			}

			// An empty sender list is reported as Cancelled rather than RetryableFailure.
			if (_shutdown || senders.Length == 0)
			{
				return SendResult.Cancelled;
			}

			SendResult result = SendResult.RetryableFailure;
			foreach (var sender in senders)
			{
				if (cancellationToken.IsCancellationRequested)
					return SendResult.Cancelled;

				try
				{
					result = await sender.SendAsync(data, offset, length, cancellationToken);
				}
				catch (Exception)
				{
					// An exception from one sender counts as a retryable failure and moves on to
					// the next sender. If it was the last sender, RetryableFailure is returned.
					result = SendResult.RetryableFailure;
					continue;
				}

				// 如果返回成功或者取消，则终止。
				// 否则继续嘗試下一個。
				if (result == SendResult.Success || result == SendResult.Cancelled)
					return result;
			}

			return result;
		}

		public void Dispose()
		{
			foreach (var sender in _senders)
			{
				sender?.Dispose();
			}
		}
	}
}
