using Components.DataCenter;
using Components.ExceptionUtils;
using Components.Prop;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;
using UniRx;

namespace Components.HyperlinkOpeners
{
	public class PayVerificationHyperlinkOpenner : AHyperlinkOpener<PayVerificationHyperlink>
	{
		private readonly PropBuyCtrler _propBuyCtrler;
		private readonly DataBaseUpdater _dataBaseUpdater;

		public PayVerificationHyperlinkOpenner(
			PropBuyCtrler propBuyCtrler,
			DataBaseUpdater dataBaseUpdater)
		{
			_propBuyCtrler = propBuyCtrler;
			_dataBaseUpdater = dataBaseUpdater;
		}

		/// <summary>
		/// Loads the seed, then the prop (syncing from the server if not cached), then forces the
		/// payment verification request with the link's coupon.
		/// </summary>
		public override async Task<PayVerificationHyperlink> OpenAsync(PayVerificationHyperlink hyperlink)
		{
			var propSeedById = await _dataBaseUpdater.GetOrSyncSeed(hyperlink.seedId).ToTask();
			var propsById = await _dataBaseUpdater.GetOrSyncProp(hyperlink.propId).ToTask();
			// ForceRun is awaited, so the link is not reported as opened until the verification
			// request finishes.
			await GameBase.Http.ObservableHttp.ForceRun(_propBuyCtrler.InitPayVerificationRequest(propSeedById.data, propsById.data, hyperlink.couponId));
			return hyperlink;
		}
	}
}
