/*
 * Resolves the prop named by a PropHyperlink and acts on it according to ActionWhenOpen, inside
 * ExceptionHelper.SafeInvokeAsync with a network-error message.
 */
using Components.DataCenter;
using Components.GlobalScene;
using GameBase.Http;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;
using UniRx;
using Components.ExceptionUtils;
using Components.Prop;
using Components.PropSystem;

namespace Components.HyperlinkOpeners {
	public class PropHyperlinkOpener : AHyperlinkOpener<PropHyperlink> {
		private readonly FastPropPackageCtrler _propPackage;
		private readonly DataBaseUpdater _dataBaseUpdater;
		
		public PropHyperlinkOpener(FastPropPackageCtrler propPackage, 
			DataBaseUpdater dataBaseUpdater) {
			_propPackage = propPackage;
			_dataBaseUpdater = dataBaseUpdater;
		}
		
		public override async Task<PropHyperlink> OpenAsync(PropHyperlink hyperlink) {
			return await ExceptionHelper.SafeInvokeAsync(() => Open(hyperlink), "网络异常");
		}
		
		private async Task<PropHyperlink> Open(PropHyperlink hyperlink) {
			// Without a propId, the method returns null and does not fetch anything.
			if (string.IsNullOrEmpty(hyperlink.propId)) return null;
			
			// 通过链接获取对应ID的道具，调用对应的弹窗
			var propById = await _dataBaseUpdater.GetOrSyncProp(hyperlink.propId).ToTask();
			// Use starts the prop's use request through ObservableHttp.ForceRun without waiting
			// for it. Transfer opens the transfer action. Any other value shows the prop panel,
			// with the prop's effect mode (Store when it has none) and hyperlink.text.
			switch (hyperlink.ActionWhenOpen) {
				case ActionWhenOpen.Use:                ObservableHttp.ForceRun(_propPackage.propUseCtrler  // 立即打开时，执行道具的Use()方法（商店中是Buy）
						.UseProperty(propById, null, false)); break;
				case ActionWhenOpen.Transfer:           _propPackage.Transfer(propById); break;  // 立即打开并执行Transfer转赠按钮
				default:                                _propPackage.ShowPropPanel(
					propById,
					propById.GetPropEffectModeOrDefault(PropEffectMode.Store),
					true, // Replace ? 这应该可以为true，避免玩家按越快动画跟不上操作
					null,
					hyperlink.text,
					true
				); break;
			}
			return hyperlink;
		}
	}
}
