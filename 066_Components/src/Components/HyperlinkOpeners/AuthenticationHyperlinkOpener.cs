/*
 * Serializes phone-verification requests: each AuthenticationHyperlink is queued, and _isOpening
 * lets only one be handled at a time. For the current link it checks whether the user has a bound
 * phone number and shows a binding view if not. It then publishes an AuthenticationView model
 * whose confirm callback verifies the SMS code. On success or a permitted cancel, the view is
 * hidden, the flag is cleared and the next queued link is opened. When cancelling is not allowed,
 * the flow restarts for the same link.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.Authentication;
using Components.Enter;
using Components.GlobalScene;
using Components.Prop;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Authorization.Extends;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
	public class AuthenticationHyperlinkOpener:AHyperlinkOpener<AuthenticationHyperlink>
	{
		private readonly PubSub _pubSub;
		private readonly GlobalSceneController _globalSceneController;
		private readonly Queue<AuthenticationHyperlink> _authQueue;
		/// <summary>
		/// Set when a link is dequeued and cleared only on success or a permitted cancel; while it
		/// is true, OpenAsync only enqueues.
		/// </summary>
		private bool _isOpening = false;

		public AuthenticationHyperlinkOpener(PubSub  pubSub)
		{
			_pubSub = pubSub;
			_globalSceneController = App.controllerHub.GetOrCreateSceneController(SceneType.GlobalDefault) as GlobalSceneController;
			_authQueue = new Queue<AuthenticationHyperlink>();
		}

		public override async Task<AuthenticationHyperlink> OpenAsync(AuthenticationHyperlink hyperlink)
		{
			_authQueue.Enqueue(hyperlink);
			
			if (!_isOpening)
			{
				await OpenNextHyperlink();
			}

			// Returns the same hyperlink whether it was handled now or left waiting in the queue.
			return hyperlink;
		}

		private async Task OpenNextHyperlink()
		{
			if (_authQueue.Count == 0)
				return;
			
			var hyperlink = _authQueue.Dequeue();
			_isOpening = true;
			
			await BindAndAuth(hyperlink);
		}
		
		private async Task BindAndAuth(AuthenticationHyperlink hyperlink)
		{
			Waiting.CreateInstance("正在打开手机验证界面...");
			var result = await App.dataUpdater.IsUserBoundPhoneNumberAsync();
			Waiting.ClearInstance();

			if (!result)
			{
				await _globalSceneController.BindPhoneCtrler.Show(() => Auth(hyperlink),()=>ClickCancel(hyperlink));
			}
			else
			{
				await Auth(hyperlink);
			}
		}

		private async void ClickCancel(AuthenticationHyperlink hyperlink)
		{
			if (!String.IsNullOrEmpty(hyperlink.MsgWhenClickCancel))
			{
				MessageBox.ShowMessage(hyperlink.MsgWhenClickCancel);
			}
			// A link that cannot be cancelled goes back into binding and verification, so the user
			// cannot leave until verification succeeds.
			if (!hyperlink.CanCancelAuth)
			{
				await BindAndAuth(hyperlink);
			}
			else
			{
				_isOpening = false;
				
				await _pubSub.Publish(new AuthenticationView.Model()
				{
					IsShow = false
				});
				
				await OpenNextHyperlink();
			}
		}

		private async Task Auth(AuthenticationHyperlink hyperlink)
		{
			var boundPhone = await App.dataUpdater.GetOrSyncUserBoundPhoneNumberAsync();
			Waiting.ClearInstance();
			
			// If the number is still empty after syncing, the flow goes back to the binding step.
			if (string.IsNullOrEmpty(boundPhone))
			{
				await BindAndAuth(hyperlink);
				return;
			}
			
			await _pubSub.Publish(new AuthenticationView.Model
			{
				IsShow = true,
				MsgTip = hyperlink.Message,
				MsgBtn = hyperlink.ButtonMessage,
				CanClose = hyperlink.CanCancelAuth,

				CloseAction = () => ClickCancel(hyperlink),
				
				ConfirmCode = async (code) =>
				{
					var bindResult = await ThirdServiceComm.CreateAccountAndBind(new PhoneVerifyData()
					{
						MobilePhoneNumber = boundPhone,
						SmsVerifyCode = code
					});

					// A non-empty account name in the bind result counts as success.
					var confirmed = !String.IsNullOrEmpty(bindResult.AccountName);
					if (confirmed)
					{
						hyperlink.CompleteOpen?.ForEach(h=>App.openerHub.OpenAsync(h));
						hyperlink.CompleteAction?.Invoke();
						await _pubSub.Publish(new AuthenticationView.Model
						{
							IsShow = false
						});
						_isOpening = false;
						
						await OpenNextHyperlink();
						
					}
						
					// Runs for both outcomes, so a success or failure tip is published after every
					// code attempt.
					var tipMsg = confirmed ?"验证成功": "验证失败";
					_pubSub.Publish(new TextHyperlinkView.Model(tipMsg));
					return confirmed;
				},
				
				GetSmsVerifyCode = () => { ThirdServiceComm.SendSmsVerifyCode(boundPhone); },
				PhoneNumber = boundPhone
			});
		}
	}
}
