/*
 * Handles interactive-send hyperlinks by sending them to another user or playing them locally. It
 * also clears the shared desktop send view whenever the app returns to idle.
 */
using System.Threading.Tasks;
using static Components.InteractiveProp.Scripts.InteractiveSendView;
using static Components.ServerEvent.Keyword;
using Components.ServerEvent.Scripts.Handler;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends;
using UnityEngine;
using Components.DataCenter;
using PosType = Nornerio.CoreData.Hyperlink.Extends.Types.PositionHyperlink.PositionType;

namespace Components.HyperlinkOpeners {
	public class InteractiveHyperlinkOpener : AHyperlinkOpener<InteractiveSenderHyperlink> {
		private readonly IPub _viewOpener;
		/// <summary>
		/// Used only as the entityContext of the clear message, so the view can tell which entries
		/// this opener's clear refers to.
		/// </summary>
		private readonly object _selfSendContent = new object();
		public InteractiveHyperlinkOpener(global::Nornerio.Bamboo.PubSub.PubSub pubSub) {
			_viewOpener = pubSub;
			// Subscribes for as long as App.database lives. Each change to Idle publishes a clear
			// model tagged with _selfSendContent at the desktop position.
			App.database.OnAppStatusChanged += status => {
				if (status == GameStatus.Idle) {
					_viewOpener.Publish(new Components.InteractiveProp.Scripts.InteractiveSendView.Model {
						clear = true,
						entityContext = _selfSendContent,
						effectShow = new EffectShowHyperlink {
							PositionHyperlink = new PositionHyperlink{PosType = PosType.DesktopPosition},
						},
					});
				}
			};
		}
		/// <summary>
		/// To is checked first, so a link with a non-empty target is always uploaded, even when it
		/// names the desktop position. The fly effect runs only during a game at the desktop
		/// position. Any other link does nothing and is returned unchanged.
		/// </summary>
		public override async Task<InteractiveSenderHyperlink> OpenAsync(InteractiveSenderHyperlink hyperlink) {
			if (!string.IsNullOrEmpty(hyperlink.To)) {
				ServerEventHandlerComm.GlobalScene.InteractiveCtrler.UploadInteractiveRequest(hyperlink, hyperlink.To);
				return hyperlink;
			}
			if (App.database.CurrentGameStatus != GameStatus.Idle
				&& hyperlink.PositionHyperlink?.PosType == PosType.DesktopPosition) {
				ServerEventHandlerComm.GlobalScene.InteractiveCtrler.FlyDesktopEffect(hyperlink);
				return hyperlink;
			}
			await Task.CompletedTask;
			return hyperlink;
		}
	}
}
