/*
 * Opens the buy view for the seed named by a PropBuyHyperlink. Loading and display run inside
 * ExceptionHelper.SafeInvokeAsync with a network-error message.
 */
using Components.DataCenter;
using Components.GlobalScene;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;
using UniRx;
using Components.ExceptionUtils;

namespace Components.HyperlinkOpeners {
	public class PropBuyHyperlinkOpener : AHyperlinkOpener<PropBuyHyperlink> {
		private readonly PropStoreCtrler _propStoreCtrler;
		private readonly DataBaseUpdater _dataBaseUpdater;
		
		public PropBuyHyperlinkOpener(PropStoreCtrler propStoreCtrler, 
			DataBaseUpdater dataBaseUpdater) {
			_propStoreCtrler = propStoreCtrler;
			_dataBaseUpdater = dataBaseUpdater;
		}
		
		public override async Task<PropBuyHyperlink> OpenAsync(PropBuyHyperlink hyperlink) {
			return await ExceptionHelper.SafeInvokeAsync(() => Open(hyperlink), "网络异常");
		}
		
		public async Task<PropBuyHyperlink> Open(PropBuyHyperlink hyperlink) {
			// An empty or null seedId returns null instead of the link, and nothing is fetched or
			// shown.
			if (string.IsNullOrEmpty(hyperlink.seedId)) return null;
			
			// 全种子store匹配时，通过链接获取该种子，调用原有的购买界面
			var propSeedById = await _dataBaseUpdater.GetOrSyncSeed(hyperlink.seedId).ToTask();
			// Called only after the seed has been fetched or synced, so the buy view gets the
			// resolved seed object.
			_propStoreCtrler.OnBuySeed(propSeedById);
			return hyperlink;
		}
	}
}
