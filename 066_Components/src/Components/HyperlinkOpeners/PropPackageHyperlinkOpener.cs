/*
 * Refreshes the quick prop package around a prop, first syncing the link's data when the database
 * does not already have it.
 */
using Components.DataCenter;
using Components.GlobalScene;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System;
using System.Threading.Tasks;
using UniRx;
using Components.ExceptionUtils;

namespace Components.HyperlinkOpeners {
	public class PropPackageHyperlinkOpener : AHyperlinkOpener<PropPackageHyperlink> {
		private readonly FastPropPackageCtrler _propPackage;
		private readonly DataBaseUpdater _dataBaseUpdater;
		
		public PropPackageHyperlinkOpener(FastPropPackageCtrler propPackage,
			DataBaseUpdater dataBaseUpdater) {
			_propPackage = propPackage;
			_dataBaseUpdater = dataBaseUpdater;
		}
		
		public override async Task<PropPackageHyperlink> OpenAsync(PropPackageHyperlink hyperlink) {
			// The sync runs only on a database miss and is awaited before the refresh. It goes
			// through ExceptionHelper.SafeInvokeAsync.
			if (!_dataBaseUpdater.HitInDatabase(hyperlink)) {
				await ExceptionHelper.SafeInvokeAsync(() => _dataBaseUpdater.SyncHyperlinkData(hyperlink).ToTask());
			}
			// 只在处理玩家个人的背包，所以把seedId传null，回退流程加载所有的
			_propPackage.RefreshFastPropPackage(hyperlink.propId, null, hyperlink.propId, false);
			return hyperlink;
		}
	}
}
